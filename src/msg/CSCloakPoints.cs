/*
 * A protobuf-net message with two required ints, section under tag 1 and sn under tag 2. _msgid
 * returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCloakPoints")]
    public class CSCloakPoints : Utils.msg_base {
        public CSCloakPoints() {
        }

        private int _section;
        /// <summary>
        /// Both fields are required, so each is written even at 0. Negative values take ten bytes
        /// as plain varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int section {
            get { return _section; }
            set { _section = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        public override int _msgid() { return 2609; }
    }
}
