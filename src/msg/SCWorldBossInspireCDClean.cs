/*
 * Carries a required actInstSn and resultCode, always written as fields 1 and 2. The optional
 * tmNextInspire, numInspire and maxInspire follow as fields 3 to 5. Each optional value lives in a
 * nullable field, reads as 0 when absent, and is written only when present.
 * UpdateSCWorldBossInspireCDClean copies the required pair outright and each optional value only
 * when the source carries it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossInspireCDClean")]
	public class SCWorldBossInspireCDClean : Utils.msg_base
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
		/// Required, so it is written even when 0; there is no way to mark it absent.
		/// </summary>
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
		/// Optional here, unlike the required tmNextInspire in SCWorldBossFightInfo, so an unset
		/// time reads back as 0L.
		/// </summary>
		private long? _tmNextInspire = null;
		[ProtoMember(3, IsRequired = false, Name = @"tmNextInspire", DataFormat = DataFormat.TwosComplement)]
		public long tmNextInspire
		{
			get { return _tmNextInspire.HasValue ? _tmNextInspire.Value : (long)0L; }
			set { _tmNextInspire = value; }
		}
		public long getTmNextInspire(){ return _tmNextInspire.HasValue ? _tmNextInspire.Value : (long)0L; }
		public void setTmNextInspire(long value){ _tmNextInspire = value; }
		[Browsable(false)]
		public bool tmNextInspireSpecified
		{
			get { return _tmNextInspire != null; }
			set
			{
				// Flips presence only on a real change. Switching on stores the current default
				// 0L, and switching off discards any stored time.
				if (value == (_tmNextInspire == null))
					_tmNextInspire = value ? tmNextInspire : (long?)null;
			}
		}
		private bool ShouldSerializetmNextInspire() { return tmNextInspireSpecified; }
		private void ResettmNextInspire() { tmNextInspireSpecified = false; }
		
		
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
				if (value == (_numInspire == null))
					_numInspire = value ? numInspire : (int?)null;
			}
		}
		/// <summary>
		/// protobuf-net finds this private method by its name pattern and skips field 4 while it
		/// returns false.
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
		
		public override int _msgid(){ return 5826; }
		
		public SCWorldBossInspireCDClean()
		{
		}
		
		/// <summary>
		/// Example: this holds tmNextInspire 100 and numInspire 2, and the target carries
		/// resultCode 1 and numInspire 3 with tmNextInspire absent. The result has resultCode 1,
		/// numInspire 3 and tmNextInspire still 100.
		/// </summary>
		public void UpdateSCWorldBossInspireCDClean(SCWorldBossInspireCDClean target)
		{
			_actInstSn = target.actInstSn;
			_resultCode = target.resultCode;
			if(target.tmNextInspireSpecified) _tmNextInspire = target.tmNextInspire;
			if(target.numInspireSpecified) _numInspire = target.numInspire;
			if(target.maxInspireSpecified) _maxInspire = target.maxInspire;
		}
	}
}
