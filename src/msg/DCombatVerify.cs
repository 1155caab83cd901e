/*
 * Packs four integer values and an optional ERewardPunish into one protobuf message. The four ints
 * are required, so protobuf-net writes each of them even when it is 0. type is optional, so a
 * value equal to the enum's default is dropped from the output and reads back as that default.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DCombatVerify")]
    public class DCombatVerify : Utils.msg_base {
        public DCombatVerify() {
        }

        /// <summary>
        /// TwosComplement writes a plain varint: small positive values take one or two bytes (300
        /// takes two), but any negative int is sign-extended to ten bytes.
        /// </summary>
        private int _fortifyAtkSpeed;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"fortifyAtkSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fortifyAtkSpeed {
            get { return _fortifyAtkSpeed; }
            set { _fortifyAtkSpeed = value; }
        }

        private int _fortifyBullet;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fortifyBullet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fortifyBullet {
            get { return _fortifyBullet; }
            set { _fortifyBullet = value; }
        }

        private int _fortifyMoveSpeed;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fortifyMoveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fortifyMoveSpeed {
            get { return _fortifyMoveSpeed; }
            set { _fortifyMoveSpeed = value; }
        }

        private int _fortifySkillCD;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"fortifySkillCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fortifySkillCD {
            get { return _fortifySkillCD; }
            set { _fortifySkillCD = value; }
        }

        private ERewardPunish _type;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERewardPunish type {
            get { return _type; }
            set { _type = value; }
        }
    }
}
