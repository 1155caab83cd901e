/*
 * Carries two repeated DModInfo lists, delList at tag 1 and snList at tag 2, and reports _msgid
 * 1130.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCModUnlock")]
    public class SCModUnlock : Utils.msg_base {
        public SCModUnlock() {
        }

        /// <summary>
        /// Both lists are readonly and start empty. They are encoded independently, so the same
        /// DModInfo may appear in both, and nothing here prevents that.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DModInfo> _delList = new global::System.Collections.Generic.List<DModInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"delList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DModInfo> delList {
            get { return _delList; }
        }

        private readonly global::System.Collections.Generic.List<DModInfo> _snList = new global::System.Collections.Generic.List<DModInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"snList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DModInfo> snList {
            get { return _snList; }
        }

        public override int _msgid() { return 1130; }
    }
}
