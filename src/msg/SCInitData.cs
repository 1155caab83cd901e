/*
 * Bundles an optional DHuman object with two required integers, questSn and stageSn, and reports
 * _msgid 1102. The ProtoMember tags 1 to 3 fix the wire order, so reordering the properties in
 * source does not change the encoding.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCInitData")]
    public class SCInitData : Utils.msg_base {
        public SCInitData() {
        }

        private DHuman _human;
        /// <summary>
        /// Not required: while human is null the tag is left out of the encoded bytes, so readers
        /// must expect null here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"human", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DHuman human {
            get { return _human; }
            set { _human = value; }
        }

        private int _questSn;
        /// <summary>
        /// questSn and stageSn are both required, so both are always written, zero included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"questSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int questSn {
            get { return _questSn; }
            set { _questSn = value; }
        }

        private int _stageSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"stageSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageSn {
            get { return _stageSn; }
            set { _stageSn = value; }
        }

        public override int _msgid() { return 1102; }
    }
}
