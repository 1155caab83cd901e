/*
 * A protobuf-net message with one required int, progress, under tag 1, and a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightLoading")]
    public class CSFightLoading : Utils.msg_base {
        public CSFightLoading() {
        }

        private int _progress;
        /// <summary>
        /// progress is written even when it is 0. This class sets no range on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int progress {
            get { return _progress; }
            set { _progress = value; }
        }

        public override int _msgid() { return 11005; }
    }
}
