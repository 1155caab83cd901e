/*
 * Carries the same four required integer fields, under the same tags, as DQuestInfo, but has no
 * getRepSn method. Because all four fields are required, each one is written on every
 * serialization, even when its value is zero.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DQuestToRepSn")]
    public class DQuestToRepSn : Utils.msg_base {
        public DQuestToRepSn() {
        }

        /// <summary>
        /// Tag numbers, not names, bind these fields on the wire. Renumbering any of them breaks
        /// decoding against the matching DQuestInfo layout and against any peer that reads this
        /// message.
        /// </summary>
        private int _combatPunishParam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"combatPunishParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combatPunishParam {
            get { return _combatPunishParam; }
            set { _combatPunishParam = value; }
        }

        private int _combatRecommend;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"combatRecommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combatRecommend {
            get { return _combatRecommend; }
            set { _combatRecommend = value; }
        }

        private int _questSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"questSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int questSn {
            get { return _questSn; }
            set { _questSn = value; }
        }

        private int _repSn;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }
    }
}
