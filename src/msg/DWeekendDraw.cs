/*
 * Carries an EDrawCrit value and two repeated lists: gradeList, made of integers, and upList, made
 * of flags.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeekendDraw")]
    public class DWeekendDraw : Utils.msg_base {
        public DWeekendDraw() {
        }

        /// <summary>
        /// crit is optional. CritNone, the zero member, is therefore left off the wire, and it is
        /// also the value an instance holds when tag 1 is absent.
        /// </summary>
        private EDrawCrit _crit;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDrawCrit crit {
            get { return _crit; }
            set { _crit = value; }
        }

        /// <summary>
        /// Without IsPacked, each element is written with its own tag. Nothing here keeps gradeList
        /// and upList the same length, so code that reads both by a shared index must check both
        /// counts.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gradeList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"gradeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gradeList {
            get { return _gradeList; }
        }

        private readonly global::System.Collections.Generic.List<bool> _upList = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(3, Name = @"upList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> upList {
            get { return _upList; }
        }
    }
}
