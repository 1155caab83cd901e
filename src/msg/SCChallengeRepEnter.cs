/*
 * Protobuf-net message with four required ints under tags 1 to 4 (resultCode, repSn, level and
 * buffSn) and an optional DCombatVerify under tag 5. The ints always appear on the wire, but the
 * nested object appears only when it is set.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepEnter")]
    public class SCChallengeRepEnter : Utils.msg_base {
        public SCChallengeRepEnter() {
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private int _repSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Because it is required, this field is emitted even when it is zero.
        /// </summary>
        private int _buffSn;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"buffSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffSn {
            get { return _buffSn; }
            set { _buffSn = value; }
        }

        /// <summary>
        /// This optional reference is skipped when null and remains null after decoding a payload
        /// that has no tag 5, so readers must null-check it before use.
        /// </summary>
        private DCombatVerify _combatVerify;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"combatVerify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DCombatVerify combatVerify {
            get { return _combatVerify; }
            set { _combatVerify = value; }
        }

        public override int _msgid() { return 5412; }
    }
}
