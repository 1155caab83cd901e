/*
 * UpdateDWeeklyReset copies nothing, leaving this instance unchanged.
 */
namespace msg
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DWeeklyReset")]
	public class DWeeklyReset : Utils.msg_base
	{
		
		public void UpdateDWeeklyReset(DWeeklyReset target)
		{
		}

	}
}
