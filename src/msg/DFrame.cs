/*
 * Bundles the DAction list for one frame with the long battleID it belongs to; when the actions
 * list is empty, only battleID reaches the wire.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DFrame")]
    public class DFrame : Utils.msg_base {
        public DFrame() {
        }

        private readonly global::System.Collections.Generic.List<DAction> _actions = new global::System.Collections.Generic.List<DAction>();
        [global::ProtoBuf.ProtoMember(1, Name = @"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DAction> actions {
            get { return _actions; }
        }

        /// <summary>
        /// Required, so even a battleID of 0 is written.
        /// </summary>
        private long _battleID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"battleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleID {
            get { return _battleID; }
            set { _battleID = value; }
        }
    }
}
