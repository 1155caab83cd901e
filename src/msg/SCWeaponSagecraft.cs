/*
 * Carries an optional DWeaponHole (field 1) and a required bool result (field 2); _msgid returns
 * 2408.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWeaponSagecraft")]
    public class SCWeaponSagecraft : Utils.msg_base {
        public SCWeaponSagecraft() {
        }

        private DWeaponHole _hole;
        /// <summary>
        /// Optional nested message: skipped when null and left null when absent, so check it before
        /// use, for example when result is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DWeaponHole hole {
            get { return _hole; }
            set { _hole = value; }
        }

        private bool _result;
        /// <summary>
        /// Required bool, written as 0 or 1, so false is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result {
            get { return _result; }
            set { _result = value; }
        }

        public override int _msgid() { return 2408; }
    }
}
