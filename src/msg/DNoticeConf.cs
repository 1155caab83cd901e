/*
 * Holds two required integers, difftime and intervalTimeSec, under tags 1 and 2, and DNotice
 * carries a list of them. Because both are required they are written even when zero. As
 * two's-complement varints, negative values take ten bytes each.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DNoticeConf")]
    public class DNoticeConf : Utils.msg_base {
        public DNoticeConf() {
        }

        private int _difftime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"difftime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difftime {
            get { return _difftime; }
            set { _difftime = value; }
        }

        private int _intervalTimeSec;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"intervalTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intervalTimeSec {
            get { return _intervalTimeSec; }
            set { _intervalTimeSec = value; }
        }
    }
}
