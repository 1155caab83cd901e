/*
 * Gathers an optional DRandomRepProduce, repeated DRandomRoom entries, a repeated integer seed
 * list, repeated DDropProduce entries and a required randomRepSn, and reports _msgid 5306. The
 * three lists are created with the object and exposed without setters, so they are never null and
 * are filled with Add. Here seed is a list, not the single int it is in SCMatchedInfo.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepInfo")]
    public class SCRandomRepInfo : Utils.msg_base {
        public SCRandomRepInfo() {
        }

        private DRandomRepProduce _randomRepProduce;
        /// <summary>
        /// Optional, so randomRepProduce is null when it is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"randomRepProduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DRandomRepProduce randomRepProduce {
            get { return _randomRepProduce; }
            set { _randomRepProduce = value; }
        }

        private readonly global::System.Collections.Generic.List<DRandomRoom> _rooms = new global::System.Collections.Generic.List<DRandomRoom>();
        [global::ProtoBuf.ProtoMember(2, Name = @"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DRandomRoom> rooms {
            get { return _rooms; }
        }

        private readonly global::System.Collections.Generic.List<int> _seed = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Repeated ints without packing, so each seed value is its own tag-3 varint. Order is
        /// kept, and each negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> seed {
            get { return _seed; }
        }

        private readonly global::System.Collections.Generic.List<DDropProduce> _drops = new global::System.Collections.Generic.List<DDropProduce>();
        [global::ProtoBuf.ProtoMember(4, Name = @"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DDropProduce> drops {
            get { return _drops; }
        }

        private int _randomRepSn;
        /// <summary>
        /// Required, so randomRepSn is written at tag 5 even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"randomRepSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int randomRepSn {
            get { return _randomRepSn; }
            set { _randomRepSn = value; }
        }

        public override int _msgid() { return 5306; }
    }
}
