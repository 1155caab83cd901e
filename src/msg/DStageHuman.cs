/*
 * Holds the data for one human on a stage. That data is the required integers cloakSn, horseSn and
 * playerSn, a required 64-bit id, an optional name, and optional DVector2 values for direction and
 * position. The vectors are nested messages, so their x and y values travel inside tags 2 and 7 as
 * length-prefixed sub-messages.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DStageHuman")]
    public class DStageHuman : Utils.msg_base {
        public DStageHuman() {
        }

        private int _cloakSn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cloakSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cloakSn {
            get { return _cloakSn; }
            set { _cloakSn = value; }
        }

        /// <summary>
        /// dir and pos start as null and are written only when set. If the sender left either one
        /// out, it stays null after decoding, so code that reads dir.x or pos.y must check it
        /// first.
        /// </summary>
        private DVector2 _dir;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DVector2 dir {
            get { return _dir; }
            set { _dir = value; }
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        /// <summary>
        /// id is a long while the other numeric fields are int, so an id above int.MaxValue fits
        /// here but would not fit in those fields.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private int _playerSn;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"playerSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerSn {
            get { return _playerSn; }
            set { _playerSn = value; }
        }

        private DVector2 _pos;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DVector2 pos {
            get { return _pos; }
            set { _pos = value; }
        }
    }
}
