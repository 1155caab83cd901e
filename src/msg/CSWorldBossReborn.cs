/*
 * A message with one required actInstSn, written as field 1 every time. _msgid returns its fixed
 * id, distinct from the other world-boss messages here.
 */
using System;
using ProtoBuf;
//重生
namespace msg
{
	[Serializable, ProtoContract(Name = @"CSWorldBossReborn")]
	public class CSWorldBossReborn : Utils.msg_base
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
		
		public override int _msgid(){ return 5823; }
		
		public CSWorldBossReborn()
		{
		}
		
		/// <summary>
		/// Copies the integer directly; a null target throws NullReferenceException.
		/// </summary>
		public void UpdateCSWorldBossReborn(CSWorldBossReborn target)
		{
			_actInstSn = target.actInstSn;
		}
	}
}
