/*
 * A protobuf-net message with a repeated list of long humanIds, a required bool, an optional
 * string roomKey and an optional EFightType, under tags 1 to 4. _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightLogin")]
    public class CSFightLogin : Utils.msg_base {
        public CSFightLogin() {
        }

        /// <summary>
        /// The list is created inline and has no setter, so it is never null. Callers add ids to
        /// it, and deserialization adds into the same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _humanIds = new global::System.Collections.Generic.List<long>();
        /// <summary>
        /// The list is not marked packed, so each id is written with its own tag 1 entry. An empty
        /// list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"humanIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> humanIds {
            get { return _humanIds; }
        }

        private bool _isReconnect;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isReconnect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isReconnect {
            get { return _isReconnect; }
            set { _isReconnect = value; }
        }

        private string _roomKey;
        /// <summary>
        /// A null roomKey is left out of the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roomKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roomKey {
            get { return _roomKey; }
            set { _roomKey = value; }
        }

        private EFightType _type;
        /// <summary>
        /// The enum is written as its integer value, as a varint, under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EFightType type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 11001; }
    }
}
