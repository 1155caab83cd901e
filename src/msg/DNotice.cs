/*
 * Carries one notice record through ProtoBuf serialization: an integer id, optional text, a 64-bit
 * endTime, display settings and a repeated list of DNoticeConf entries. Each property only wraps
 * its backing field. The tag numbers in the ProtoMember attributes, not the C# names, identify the
 * fields on the wire, so changing a tag breaks decoding for any peer that still uses the old
 * number.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DNotice")]
    public class DNotice : Utils.msg_base {
        public DNotice() {
        }

        /// <summary>
        /// Repeated tag 1 has no setter. The serializer fills it by adding to this list, so it is
        /// never null, and decoding into an instance that was already used appends to the items it
        /// holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DNoticeConf> _confOpenInfo = new global::System.Collections.Generic.List<DNoticeConf>();
        [global::ProtoBuf.ProtoMember(1, Name = @"confOpenInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DNoticeConf> confOpenInfo {
            get { return _confOpenInfo; }
        }

        /// <summary>
        /// Optional string at tag 2. A null value is not written at all and reads back as null.
        /// </summary>
        private string _content;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content {
            get { return _content; }
            set { _content = value; }
        }

        private long _endTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }

        private int _showType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"showType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int showType {
            get { return _showType; }
            set { _showType = value; }
        }

        private bool _isForce;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isForce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isForce {
            get { return _isForce; }
            set { _isForce = value; }
        }

        private int _rollingTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rollingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rollingTime {
            get { return _rollingTime; }
            set { _rollingTime = value; }
        }
    }
}
