/*
 * A protobuf-net message with one required int, horseSn, under tag 1, and a fixed _msgid constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHorseRide")]
    public class CSHorseRide : Utils.msg_base {
        public CSHorseRide() {
        }

        private int _horseSn;
        /// <summary>
        /// Being required, horseSn is encoded even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        public override int _msgid() { return 2509; }
    }
}
