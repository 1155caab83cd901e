/*
 * Sends one required integer, roomIdx, and reports _msgid 5316.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepChangeRoom")]
    public class SCRandomRepChangeRoom : Utils.msg_base {
        public SCRandomRepChangeRoom() {
        }

        private int _roomIdx;
        /// <summary>
        /// Required, so a roomIdx of 0 is written explicitly. No range check against any room list
        /// is made here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roomIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roomIdx {
            get { return _roomIdx; }
            set { _roomIdx = value; }
        }

        public override int _msgid() { return 5316; }
    }
}
