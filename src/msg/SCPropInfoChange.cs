/*
 * Pairs a required integer combat with an optional DProp object, and reports _msgid 1114.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCPropInfoChange")]
    public class SCPropInfoChange : Utils.msg_base {
        public SCPropInfoChange() {
        }

        private int _combat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combat {
            get { return _combat; }
            set { _combat = value; }
        }

        private DProp _prop;
        /// <summary>
        /// Optional, so prop may be null while combat is always present. Code reading one field
        /// must not assume the other is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProp prop {
            get { return _prop; }
            set { _prop = value; }
        }

        public override int _msgid() { return 1114; }
    }
}
