/*
 * Carries a required actInstSn and bossHpCur, always written as fields 1 and 2, plus an optional
 * nested DWBKillInfo as field 3. Only the two integers are handled by the Update method.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
//世界boss结束推送
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossEnd")]
	public class SCWorldBossEnd : Utils.msg_base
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
		
		
		private int _bossHpCur;
		[ProtoMember(2, IsRequired = true, Name = @"bossHpCur", DataFormat = DataFormat.TwosComplement)]
		public int bossHpCur
		{
			get { return _bossHpCur; }
			set { _bossHpCur = value; }
		}
		public int getBossHpCur(){ return _bossHpCur; }
		public void setBossHpCur(int value){ _bossHpCur = value; }

        /// <summary>
        /// protobuf-net leaves a null reference out of the stream. When set, the object is written
        /// as an embedded message with its own optional fields.
        /// </summary>
        private DWBKillInfo _dWBKillInfo = null;
        [ProtoMember(3, IsRequired = false, Name = "dWBKillInfo", DataFormat = DataFormat.Default)]
        [DefaultValue((string)null)]
        public DWBKillInfo dWBKillInfo
        {
            get { return _dWBKillInfo; }
            set { _dWBKillInfo = value; }
        }
        public DWBKillInfo getDWBKillInfo() { return _dWBKillInfo; }
        public void setDWBKillInfo(DWBKillInfo value) { _dWBKillInfo = value; }
        
		
		public override int _msgid(){ return 5818; }
		
		public SCWorldBossEnd()
		{
		}
		
		/// <summary>
		/// Copies just the two required integers, overwriting them even when target holds zeros. A
		/// null target throws NullReferenceException.
		/// </summary>
		public void UpdateSCWorldBossEnd(SCWorldBossEnd target)
		{
			_actInstSn = target.actInstSn;
			_bossHpCur = target.bossHpCur;
		}
	}
}
