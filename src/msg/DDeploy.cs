/*
 * Groups a list of DWeaponDeploy entries, a required count and a list of integer skill identifiers
 * into one protobuf message. Nothing in the class ties num to the length of info; each is
 * serialized on its own.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DDeploy")]
    public class DDeploy : Utils.msg_base {
        public DDeploy() {
        }

        private readonly global::System.Collections.Generic.List<DWeaponDeploy> _info = new global::System.Collections.Generic.List<DWeaponDeploy>();
        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeaponDeploy> info {
            get { return _info; }
        }

        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Not marked packed, so each element is written as its own tag-3 varint; three items
        /// produce three key-value pairs.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _skillSn = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"skillSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> skillSn {
            get { return _skillSn; }
        }
    }
}
