/*
 * A protobuf-net message with a single required int, type, under tag 1, and a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetWeaponSagecraft")]
    public class CSGetWeaponSagecraft : Utils.msg_base {
        public CSGetWeaponSagecraft() {
        }

        private int _type;
        /// <summary>
        /// type is a plain int, not an enum, and is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2403; }
    }
}
