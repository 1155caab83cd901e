/*
 * A protobuf-net message carrying one required int, horseSn, under tag 1, plus a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHorseActivate")]
    public class CSHorseActivate : Utils.msg_base {
        public CSHorseActivate() {
        }

        private int _horseSn;
        /// <summary>
        /// horseSn is required, so 0 is still written under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        public override int _msgid() { return 2511; }
    }
}
