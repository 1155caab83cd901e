/*
 * Carries one movement update: a required isStop flag and optional DVector2 values for direction
 * and position.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DStageMove")]
    public class DStageMove : Utils.msg_base {
        public DStageMove() {
        }

        private DVector2 _dir;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DVector2 dir {
            get { return _dir; }
            set { _dir = value; }
        }

        /// <summary>
        /// isStop is required, so a false value is still written explicitly. The optional dir and
        /// pos are left out entirely when null and read back as null.
        /// </summary>
        private bool _isStop;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isStop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isStop {
            get { return _isStop; }
            set { _isStop = value; }
        }

        private DVector2 _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DVector2 pos {
            get { return _pos; }
            set { _pos = value; }
        }
    }
}
