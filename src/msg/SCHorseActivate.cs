/*
 * Protobuf-net message with four required fields under tags 1 to 4: addExp, horseSn, isCrit and
 * sysMsg. Every field is written on each send, so zero and false values still appear on the wire.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseActivate")]
    public class SCHorseActivate : Utils.msg_base {
        public SCHorseActivate() {
        }

        /// <summary>
        /// TwosComplement is a plain varint here, so a negative addExp would be encoded in ten
        /// bytes.
        /// </summary>
        private int _addExp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addExp {
            get { return _addExp; }
            set { _addExp = value; }
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        /// <summary>
        /// A bool with DataFormat.Default is encoded as a varint holding 0 or 1.
        /// </summary>
        private bool _isCrit;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isCrit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isCrit {
            get { return _isCrit; }
            set { _isCrit = value; }
        }

        private int _sysMsg;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sysMsg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sysMsg {
            get { return _sysMsg; }
            set { _sysMsg = value; }
        }

        public override int _msgid() { return 2512; }
    }
}
