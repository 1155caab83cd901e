/*
 * Wraps a single required actInstSn, serialized as field 1. It pairs a fixed _msgid with a
 * copy-from-instance helper.
 */
using System;
using ProtoBuf;
//复活
namespace msg
{
	[Serializable, ProtoContract(Name = @"CSWorldBossRevive")]
	public class CSWorldBossRevive : Utils.msg_base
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
		
		public override int _msgid(){ return 5821; }
		
		public CSWorldBossRevive()
		{
		}
		
		/// <summary>
		/// Overwrites the value even when the target still holds the default 0.
		/// </summary>
		public void UpdateCSWorldBossRevive(CSWorldBossRevive target)
		{
			_actInstSn = target.actInstSn;
		}
	}
}
