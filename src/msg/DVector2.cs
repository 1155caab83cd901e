/*
 * Holds a pair of required integer coordinates, x and y, and is nested inside DStageHuman and
 * DStageMove. Both fields are always written, so the point (0, 0) still produces two tagged
 * fields.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DVector2")]
    public class DVector2 : Utils.msg_base {
        public DVector2() {
        }

        private int _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y {
            get { return _y; }
            set { _y = value; }
        }
    }
}
