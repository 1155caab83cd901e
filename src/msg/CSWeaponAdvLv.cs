/*
 * Message with one required integer type at tag 1, reported as 2405.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWeaponAdvLv")]
    public class CSWeaponAdvLv : Utils.msg_base {
        public CSWeaponAdvLv() {
        }

        private int _type;
        /// <summary>
        /// Required, so type 0 is still written, as tag 0x08 followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2405; }
    }
}
