/*
 * A single-field message whose required actInstSn is always written as field 1. _msgid supplies
 * its constant id, and UpdateCSWorldBossOtherHuman copies that one value across.
 */
using System;
using ProtoBuf;
namespace msg
{
	[Serializable, ProtoContract(Name = @"CSWorldBossOtherHuman")]
	public class CSWorldBossOtherHuman : Utils.msg_base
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
		
		public override int _msgid(){ return 5829; }
		
		public CSWorldBossOtherHuman()
		{
		}
		
		/// <summary>
		/// Plain overwrite with no presence check, since a required int has no unset state to test.
		/// </summary>
		public void UpdateCSWorldBossOtherHuman(CSWorldBossOtherHuman target)
		{
			_actInstSn = target.actInstSn;
		}
	}
}
