/*
 * A protobuf-net message with four required int fields under tags 1 to 4, which the caller sets
 * before serializing. _msgid returns this type's fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepEnd")]
    public class CSChallengeRepEnd : Utils.msg_base {
        public CSChallengeRepEnd() {
        }

        private int _repSn;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value takes ten bytes on the wire.
        /// All four fields are required, so each is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        /// <summary>
        /// The tag numbers, not the property names, identify fields on the wire. Renumbering one
        /// breaks the other side, while renaming does not.
        /// </summary>
        private int _star;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star {
            get { return _star; }
            set { _star = value; }
        }

        private int _tmUse;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"tmUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tmUse {
            get { return _tmUse; }
            set { _tmUse = value; }
        }

        /// <summary>
        /// Overrides the base member and returns the same constant for every instance.
        /// </summary>
        public override int _msgid() { return 5415; }
    }
}
