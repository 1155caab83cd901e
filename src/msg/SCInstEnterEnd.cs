/*
 * Carries an optional DCombatVerify, a repeated list of DDropProduce and a required integer repSn,
 * and reports _msgid 2202. The list is created along with the object and exposed only through a
 * getter, so callers fill it with Add rather than replacing it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCInstEnterEnd")]
    public class SCInstEnterEnd : Utils.msg_base {
        public SCInstEnterEnd() {
        }

        private DCombatVerify _dCombatVerify;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dCombatVerify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCombatVerify dCombatVerify {
            get { return _dCombatVerify; }
            set { _dCombatVerify = value; }
        }

        /// <summary>
        /// Readonly and never null. An empty list adds no bytes, and on deserialization incoming
        /// entries are appended to this same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DDropProduce> _drops = new global::System.Collections.Generic.List<DDropProduce>();
        [global::ProtoBuf.ProtoMember(2, Name = @"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DDropProduce> drops {
            get { return _drops; }
        }

        private int _repSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        public override int _msgid() { return 2202; }
    }
}
