/*
 * Protobuf-net message pairing an optional DCloakInfo (tag 1) with two repeated int lists,
 * pointDistr (tag 2) and failDistr (tag 3). Both lists are created with the object, so they are
 * never null.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakPointUnlock")]
    public class SCCloakPointUnlock : Utils.msg_base {
        public SCCloakPointUnlock() {
        }

        private DCloakInfo _cloakInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cloakInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCloakInfo cloakInfo {
            get { return _cloakInfo; }
            set { _cloakInfo = value; }
        }

        /// <summary>
        /// The list is not marked packed, so each entry is written as its own tag-2 varint. An
        /// empty list writes nothing and decodes as empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _pointDistr = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"pointDistr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> pointDistr {
            get { return _pointDistr; }
        }

        /// <summary>
        /// It uses the same encoding as pointDistr, under tag 3. Nothing here keeps the two lists
        /// the same length or ties their entries together.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _failDistr = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"failDistr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> failDistr {
            get { return _failDistr; }
        }

        public override int _msgid() { return 2608; }
    }
}
