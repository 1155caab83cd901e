/*
 * Carries three required fields, an integer grade, an integer index and an isNew flag. Each is
 * written on every serialization, even when it is zero or false.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeekendPrize")]
    public class DWeekendPrize : Utils.msg_base {
        public DWeekendPrize() {
        }

        private int _grade;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade {
            get { return _grade; }
            set { _grade = value; }
        }

        /// <summary>
        /// index has no range check here, so a negative value is accepted and takes ten bytes as a
        /// two's-complement varint.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        private bool _isNew;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNew {
            get { return _isNew; }
            set { _isNew = value; }
        }
    }
}
