/*
 * Protobuf-net message with two required ints, horseSn (tag 1) and sysMsg (tag 2).
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseRide")]
    public class SCHorseRide : Utils.msg_base {
        public SCHorseRide() {
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        /// <summary>
        /// Here sysMsg sits at tag 2, whereas SCHorseActivate puts it at tag 4 and SCHorseEquipAdv
        /// at tag 1, so each message's tags must be read on their own.
        /// </summary>
        private int _sysMsg;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sysMsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sysMsg {
            get { return _sysMsg; }
            set { _sysMsg = value; }
        }

        public override int _msgid() { return 2510; }
    }
}
