/*
 * Data record with a repeated integer param list (tag 1) and a required integer type (tag 2); it
 * does not override _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DAction")]
    public class DAction : Utils.msg_base {
        public DAction() {
        }

        /// <summary>
        /// Fill param in place: each item is written under its own tag because the field is not
        /// packed, and decoding appends to the existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _param = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> param {
            get { return _param; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
    }
}
