/*
 * Carries one required int, stageSn, as field 1; _msgid returns 1202.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStageSwitch")]
    public class SCStageSwitch : Utils.msg_base {
        public SCStageSwitch() {
        }

        private int _stageSn;
        /// <summary>
        /// Required, so protobuf-net writes the value even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageSn {
            get { return _stageSn; }
            set { _stageSn = value; }
        }

        public override int _msgid() { return 1202; }
    }
}
