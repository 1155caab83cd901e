/*
 * A message carrying one required integer, actInstSn, which protobuf-net writes as field 1 on
 * every serialization. _msgid returns this type's fixed id, and the Update method copies the field
 * from another instance.
 */
using System;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"CSWorldBossInspireCDClean")]
	public class CSWorldBossInspireCDClean : Utils.msg_base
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
		
		public override int _msgid(){ return 5825; }
		
		public CSWorldBossInspireCDClean()
		{
		}
		
		/// <summary>
		/// Overwrites actInstSn unconditionally, zero included; a null target throws
		/// NullReferenceException.
		/// </summary>
		public void UpdateCSWorldBossInspireCDClean(CSWorldBossInspireCDClean target)
		{
			_actInstSn = target.actInstSn;
		}
	}
}
