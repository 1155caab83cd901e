/*
 * Data record pairing a required sn and star (tags 1 and 2) with two repeated integer lists, mode
 * and boxList (tags 3 and 4); it defines no _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DChallengeRep")]
    public class DChallengeRep : Utils.msg_base {
        public DChallengeRep() {
        }
        private int _sn;
        /// <summary>
        /// sn and star are both required, so zero values are still serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        private int _star;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Both lists are readonly and getter-only, so add to them rather than assign, and
        /// protobuf-net appends decoded values to whatever they already hold.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _mode = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mode {
            get { return _mode; }
        }

        private readonly global::System.Collections.Generic.List<int> _boxList = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Example: boxList [1, 2] writes 20 01 20 02, one tag per element because the field is not
        /// packed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"boxList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> boxList {
            get { return _boxList; }
        }

    }
}
