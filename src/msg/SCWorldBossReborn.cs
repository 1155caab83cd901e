/*
 * Carries a required actInstSn and resultCode, always serialized as fields 1 and 2, and an
 * optional numReborn as field 3. numReborn is null until set, reads as 0 when absent, and is
 * written only when present.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossReborn")]
	public class SCWorldBossReborn : Utils.msg_base
	{
		
		private int _actInstSn;
		[ProtoMember(1, IsRequired = true, Name = @"actInstSn", DataFormat = DataFormat.TwosComplement)]
		public int actInstSn
		{
			get { return _actInstSn; }
			set { _actInstSn = value; }
		}
		public int getActInstSn(){ return _actInstSn; }
		public void setActInstSn(int value){ _actInstSn = value; }
		
		
		private int _resultCode;
		[ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = DataFormat.TwosComplement)]
		public int resultCode
		{
			get { return _resultCode; }
			set { _resultCode = value; }
		}
		public int getResultCode(){ return _resultCode; }
		public void setResultCode(int value){ _resultCode = value; }
		
		
		/// <summary>
		/// Setting numReborn to any value, including 0, makes numRebornSpecified true and puts
		/// field 3 on the wire.
		/// </summary>
		private int? _numReborn = null;
		[ProtoMember(3, IsRequired = false, Name = @"numReborn", DataFormat = DataFormat.TwosComplement)]
		public int numReborn
		{
			get { return _numReborn.HasValue ? _numReborn.Value : (int)0; }
			set { _numReborn = value; }
		}
		public int getNumReborn(){ return _numReborn.HasValue ? _numReborn.Value : (int)0; }
		public void setNumReborn(int value){ _numReborn = value; }
		[Browsable(false)]
		public bool numRebornSpecified
		{
			get { return _numReborn != null; }
			set
			{
				if (value == (_numReborn == null))
					_numReborn = value ? numReborn : (int?)null;
			}
		}
		private bool ShouldSerializenumReborn() { return numRebornSpecified; }
		private void ResetnumReborn() { numRebornSpecified = false; }
		
		public override int _msgid(){ return 5824; }
		
		public SCWorldBossReborn()
		{
		}
		
		/// <summary>
		/// Both required fields overwrite unconditionally; numReborn keeps its old value unless the
		/// target has it specified.
		/// </summary>
		public void UpdateSCWorldBossReborn(SCWorldBossReborn target)
		{
			_actInstSn = target.actInstSn;
			_resultCode = target.resultCode;
			if(target.numRebornSpecified) _numReborn = target.numReborn;
		}
	}
}
