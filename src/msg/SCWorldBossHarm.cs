/*
 * Carries one required actInstSn plus optional harmSelf, coinAward and bossHpCur integers and an
 * optional nested DWBKillInfo. An absent integer reads as 0 and is skipped on write through its
 * ShouldSerialize method. A null DWBKillInfo is left out of the stream. UpdateSCWorldBossHarm
 * merges another instance into this one, touching only what the target actually carries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossHarm")]
	public class SCWorldBossHarm : Utils.msg_base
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
		/// Null means harmSelf was never received or assigned; assigning any value, 0 included,
		/// marks it present.
		/// </summary>
		private int? _harmSelf = null;
		[ProtoMember(2, IsRequired = false, Name = @"harmSelf", DataFormat = DataFormat.TwosComplement)]
		public int harmSelf
		{
			get { return _harmSelf.HasValue ? _harmSelf.Value : (int)0; }
			set { _harmSelf = value; }
		}
		public int getHarmSelf(){ return _harmSelf.HasValue ? _harmSelf.Value : (int)0; }
		public void setHarmSelf(int value){ _harmSelf = value; }
		[Browsable(false)]
		public bool harmSelfSpecified
		{
			get { return _harmSelf != null; }
			set
			{
				if (value == (_harmSelf == null))
					_harmSelf = value ? harmSelf : (int?)null;
			}
		}
		/// <summary>
		/// Returning false here makes protobuf-net omit field 2 entirely.
		/// </summary>
		private bool ShouldSerializeharmSelf() { return harmSelfSpecified; }
		private void ResetharmSelf() { harmSelfSpecified = false; }
		
		
		private int? _coinAward = null;
		[ProtoMember(3, IsRequired = false, Name = @"coinAward", DataFormat = DataFormat.TwosComplement)]
		public int coinAward
		{
			get { return _coinAward.HasValue ? _coinAward.Value : (int)0; }
			set { _coinAward = value; }
		}
		public int getCoinAward(){ return _coinAward.HasValue ? _coinAward.Value : (int)0; }
		public void setCoinAward(int value){ _coinAward = value; }
		[Browsable(false)]
		public bool coinAwardSpecified
		{
			get { return _coinAward != null; }
			set
			{
				if (value == (_coinAward == null))
					_coinAward = value ? coinAward : (int?)null;
			}
		}
		private bool ShouldSerializecoinAward() { return coinAwardSpecified; }
		private void ResetcoinAward() { coinAwardSpecified = false; }
		
		
		private int? _bossHpCur = null;
		/// <summary>
		/// Because the property returns 0 when absent, reading bossHpCur alone cannot distinguish
		/// "not sent" from an actual 0; bossHpCurSpecified does.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"bossHpCur", DataFormat = DataFormat.TwosComplement)]
		public int bossHpCur
		{
			get { return _bossHpCur.HasValue ? _bossHpCur.Value : (int)0; }
			set { _bossHpCur = value; }
		}
		public int getBossHpCur(){ return _bossHpCur.HasValue ? _bossHpCur.Value : (int)0; }
		public void setBossHpCur(int value){ _bossHpCur = value; }
		[Browsable(false)]
		public bool bossHpCurSpecified
		{
			get { return _bossHpCur != null; }
			set
			{
				if (value == (_bossHpCur == null))
					_bossHpCur = value ? bossHpCur : (int?)null;
			}
		}
		private bool ShouldSerializebossHpCur() { return bossHpCurSpecified; }
		private void ResetbossHpCur() { bossHpCurSpecified = false; }

        /// <summary>
        /// Field 5, absent when null; unlike the integer fields it has no Specified flag, so null
        /// alone marks absence.
        /// </summary>
        private DWBKillInfo _dWBKillInfo = null;
        [ProtoMember(5, IsRequired = false, Name = "dWBKillInfo", DataFormat = DataFormat.Default)]
        [DefaultValue((string)null)]
        public DWBKillInfo dWBKillInfo
        {
            get { return _dWBKillInfo; }
            set { _dWBKillInfo = value; }
        }
        public DWBKillInfo getDWBKillInfo() { return _dWBKillInfo; }
        public void setDWBKillInfo(DWBKillInfo value) { _dWBKillInfo = value; }
        
		
		public override int _msgid(){ return 5816; }
		
		public SCWorldBossHarm()
		{
		}
		
		/// <summary>
		/// Only actInstSn is copied unconditionally. The three optional integers copy only when
		/// specified on target. The nested object is assigned by reference when non-null, so both
		/// messages then share one DWBKillInfo and later edits through either are visible in both.
		/// </summary>
		public void UpdateSCWorldBossHarm(SCWorldBossHarm target)
		{
			_actInstSn = target.actInstSn;
			if(target.harmSelfSpecified) _harmSelf = target.harmSelf;
			if(target.coinAwardSpecified) _coinAward = target.coinAward;
			if(target.bossHpCurSpecified) _bossHpCur = target.bossHpCur;
			if(target.dWBKillInfo != null) _dWBKillInfo = target.dWBKillInfo;
		}
	}
}
