/*
 * Protobuf-net message of six required scalar fields under tags 1 to 6: resultCode, sn, repSn,
 * star, tmUse and isFirst. Because every field is required, all six are written on every send,
 * even when they are zero or false. A decoded instance therefore carries whatever the sender set
 * for each field.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepEnd")]
    public class SCChallengeRepEnd : Utils.msg_base {
        public SCChallengeRepEnd() {
        }

        private int _resultCode;
        /// <summary>
        /// Tag numbers are the wire contract. Renumbering or reusing a tag breaks decoding between
        /// peers that disagree on the numbering, while renaming a property does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        private int _repSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        private int _star;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Like the other ints here, it is encoded as a TwosComplement varint, so a negative value
        /// costs ten bytes.
        /// </summary>
        private int _tmUse;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"tmUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tmUse {
            get { return _tmUse; }
            set { _tmUse = value; }
        }

        /// <summary>
        /// A bool with DataFormat.Default is written as a one-byte varint holding 0 or 1.
        /// </summary>
        private bool _isFirst;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"isFirst", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFirst {
            get { return _isFirst; }
            set { _isFirst = value; }
        }

        public override int _msgid() { return 5416; }
    }
}
