/*
 * Carries timing and counter fields for one actInstSn. The integer and both long times are
 * required and always written, while numInspire, maxInspire and numReborn are optional. Each
 * optional field keeps a nullable backing value, and a null means absent. Reads of an absent field
 * return 0, so callers must check the matching Specified flag to tell "absent" from a real 0.
 * UpdateSCWorldBossFightInfo merges another instance into this one using those flags.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossFightInfo")]
	public class SCWorldBossFightInfo : Utils.msg_base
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
		
		
		/// <summary>
		/// TwosComplement uses a plain varint, so a negative time would cost ten bytes on the wire.
		/// </summary>
		private long _tmNextFight;
		[ProtoMember(2, IsRequired = true, Name = @"tmNextFight", DataFormat = DataFormat.TwosComplement)]
		public long tmNextFight
		{
			get { return _tmNextFight; }
			set { _tmNextFight = value; }
		}
		public long getTmNextFight(){ return _tmNextFight; }
		public void setTmNextFight(long value){ _tmNextFight = value; }
		
		
		private long _tmNextInspire;
		[ProtoMember(3, IsRequired = true, Name = @"tmNextInspire", DataFormat = DataFormat.TwosComplement)]
		public long tmNextInspire
		{
			get { return _tmNextInspire; }
			set { _tmNextInspire = value; }
		}
		public long getTmNextInspire(){ return _tmNextInspire; }
		public void setTmNextInspire(long value){ _tmNextInspire = value; }
		
		
		/// <summary>
		/// Null until assigned: the property, getNumInspire and setNumInspire share this backing
		/// field and behave identically.
		/// </summary>
		private int? _numInspire = null;
		[ProtoMember(4, IsRequired = false, Name = @"numInspire", DataFormat = DataFormat.TwosComplement)]
		public int numInspire
		{
			get { return _numInspire.HasValue ? _numInspire.Value : (int)0; }
			set { _numInspire = value; }
		}
		public int getNumInspire(){ return _numInspire.HasValue ? _numInspire.Value : (int)0; }
		public void setNumInspire(int value){ _numInspire = value; }
		[Browsable(false)]
		public bool numInspireSpecified
		{
			get { return _numInspire != null; }
			set
			{
				// Example: with the value unset, setting the flag true stores 0. With it holding
				// 4, setting true changes nothing, while setting false clears it to null.
				if (value == (_numInspire == null))
					_numInspire = value ? numInspire : (int?)null;
			}
		}
		/// <summary>
		/// protobuf-net calls this by naming convention, so the field is skipped on write whenever
		/// it is null.
		/// </summary>
		private bool ShouldSerializenumInspire() { return numInspireSpecified; }
		private void ResetnumInspire() { numInspireSpecified = false; }
		
		
		private int? _maxInspire = null;
		[ProtoMember(5, IsRequired = false, Name = @"maxInspire", DataFormat = DataFormat.TwosComplement)]
		public int maxInspire
		{
			get { return _maxInspire.HasValue ? _maxInspire.Value : (int)0; }
			set { _maxInspire = value; }
		}
		public int getMaxInspire(){ return _maxInspire.HasValue ? _maxInspire.Value : (int)0; }
		public void setMaxInspire(int value){ _maxInspire = value; }
		[Browsable(false)]
		public bool maxInspireSpecified
		{
			get { return _maxInspire != null; }
			set
			{
				if (value == (_maxInspire == null))
					_maxInspire = value ? maxInspire : (int?)null;
			}
		}
		private bool ShouldSerializemaxInspire() { return maxInspireSpecified; }
		private void ResetmaxInspire() { maxInspireSpecified = false; }
		
		
		private int? _numReborn = null;
		[ProtoMember(6, IsRequired = false, Name = @"numReborn", DataFormat = DataFormat.TwosComplement)]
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
		
		public override int _msgid(){ return 5828; }
		
		public SCWorldBossFightInfo()
		{
		}
		
		/// <summary>
		/// Required fields always overwrite; optional ones overwrite only when present on target.
		/// Example: this holds numInspire 3 and the target has numInspire unset and maxInspire 5.
		/// The result keeps numInspire 3 and takes maxInspire 5.
		/// </summary>
		public void UpdateSCWorldBossFightInfo(SCWorldBossFightInfo target)
		{
			_actInstSn = target.actInstSn;
			_tmNextFight = target.tmNextFight;
			_tmNextInspire = target.tmNextInspire;
			if(target.numInspireSpecified) _numInspire = target.numInspire;
			if(target.maxInspireSpecified) _maxInspire = target.maxInspire;
			if(target.numRebornSpecified) _numReborn = target.numReborn;
		}
	}
}
