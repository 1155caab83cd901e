/*
 * Carries four required fields: int adv, bool result, int star and int type, as protobuf fields 1
 * to 4; _msgid returns 2406. Because every member is required, each one is written even at its
 * default, so decoders always see all four.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWeaponAdvLv")]
    public class SCWeaponAdvLv : Utils.msg_base {
        public SCWeaponAdvLv() {
        }

        private int _adv;
        /// <summary>
        /// Required: written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int adv {
            get { return _adv; }
            set { _adv = value; }
        }

        private bool _result;
        /// <summary>
        /// A bool is encoded as a varint of 0 or 1 and is required, so false is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result {
            get { return _result; }
            set { _result = value; }
        }

        private int _star;
        /// <summary>
        /// Required, so 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star {
            get { return _star; }
            set { _star = value; }
        }

        private int _type;
        /// <summary>
        /// Required: encoded even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2406; }
    }
}
