/*
 * Carries two repeated DProduce lists, decomposeList at tag 1 and valuableList at tag 3, with a
 * required decomposeNum count at tag 2 between them.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRandomRepProduce")]
    public class DRandomRepProduce : Utils.msg_base {
        public DRandomRepProduce() {
        }

        /// <summary>
        /// Both lists are get-only and created with the object, so they are never null. The
        /// serializer appends each decoded item, so an instance reused for a second decode keeps
        /// its earlier items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DProduce> _decomposeList = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(1, Name = @"decomposeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> decomposeList {
            get { return _decomposeList; }
        }

        /// <summary>
        /// Nothing in this class ties decomposeNum to the length of decomposeList, so the two
        /// values can differ.
        /// </summary>
        private int _decomposeNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"decomposeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int decomposeNum {
            get { return _decomposeNum; }
            set { _decomposeNum = value; }
        }

        private readonly global::System.Collections.Generic.List<DProduce> _valuableList = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(3, Name = @"valuableList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> valuableList {
            get { return _valuableList; }
        }
    }
}
