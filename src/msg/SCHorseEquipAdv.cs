/*
 * Protobuf-net message carrying a single required int, sysMsg, under tag 1. It is encoded even
 * when zero.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseEquipAdv")]
    public class SCHorseEquipAdv : Utils.msg_base {
        public SCHorseEquipAdv() {
        }

        private int _sysMsg;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sysMsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sysMsg {
            get { return _sysMsg; }
            set { _sysMsg = value; }
        }

        public override int _msgid() { return 2504; }
    }
}
