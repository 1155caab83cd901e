/*
 * Describes one cloak as a protobuf message: two integer fields that are always written, plus a
 * repeated list of DCloakPoint entries. protobuf-net matches fields by tag number, not by property
 * name, so a tag must not change while peers still use it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DCloakInfo")]
    public class DCloakInfo : Utils.msg_base {
        public DCloakInfo() {
        }

        private int _section;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int section {
            get { return _section; }
            set { _section = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        /// <summary>
        /// Read-only and never null; deserialization fills it by adding items, and an empty list
        /// puts nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DCloakPoint> _dCloakPoint = new global::System.Collections.Generic.List<DCloakPoint>();
        [global::ProtoBuf.ProtoMember(3, Name = @"dCloakPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DCloakPoint> dCloakPoint {
            get { return _dCloakPoint; }
        }
    }
}
