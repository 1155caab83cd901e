/*
 * Sends one required integer, level, and reports _msgid 1116.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLevelChange")]
    public class SCLevelChange : Utils.msg_base {
        public SCLevelChange() {
        }

        private int _level;
        /// <summary>
        /// Required, so a level of zero is still written at tag 1 rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        public override int _msgid() { return 1116; }
    }
}
