/*
 * Describes one weapon. It has required integers advanceLv, quality, sagecraftLv, sn, starLv and
 * type, plus a repeated list of DPropValue entries in allProp. Compared with DWeaponBattle, which
 * carries only the level fields and sn, this message adds quality, type and the property list, and
 * its tag numbers differ.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeapon")]
    public class DWeapon : Utils.msg_base {
        public DWeapon() {
        }

        private int _advanceLv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"advanceLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int advanceLv {
            get { return _advanceLv; }
            set { _advanceLv = value; }
        }

        /// <summary>
        /// allProp is get-only and never null, and decoding appends each DPropValue it reads.
        /// Nothing here stops two entries from having the same EProp type, so any lookup by type
        /// has to decide which entry to use.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DPropValue> _allProp = new global::System.Collections.Generic.List<DPropValue>();
        [global::ProtoBuf.ProtoMember(2, Name = @"allProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DPropValue> allProp {
            get { return _allProp; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality {
            get { return _quality; }
            set { _quality = value; }
        }

        private int _sagecraftLv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sagecraftLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sagecraftLv {
            get { return _sagecraftLv; }
            set { _sagecraftLv = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        private int _starLv;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"starLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starLv {
            get { return _starLv; }
            set { _starLv = value; }
        }

        /// <summary>
        /// type is a plain int rather than an enum, so any integer is accepted and survives a round
        /// trip unchanged.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
    }
}
