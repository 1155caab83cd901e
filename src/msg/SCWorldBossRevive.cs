/*
 * Holds two required integers, actInstSn and resultCode, both written on every serialization as
 * fields 1 and 2. The other members add the fixed _msgid and an instance-to-instance copy.
 */
using System;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"SCWorldBossRevive")]
	public class SCWorldBossRevive : Utils.msg_base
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
		
		public override int _msgid(){ return 5822; }
		
		public SCWorldBossRevive()
		{
		}
		
		/// <summary>
		/// With no optional fields, copying is a straight overwrite of both values; a null target
		/// throws NullReferenceException.
		/// </summary>
		public void UpdateSCWorldBossRevive(SCWorldBossRevive target)
		{
			_actInstSn = target.actInstSn;
			_resultCode = target.resultCode;
		}
	}
}
