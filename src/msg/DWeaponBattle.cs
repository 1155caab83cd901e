/*
 * Carries four required integers, advLv, sagecraftLv, sn and starLv, under tags 1 to 4. DWeapon
 * carries similar values under other tags: for example, sn is tag 3 here but tag 5 there, and tag
 * 3 there is quality. Bytes written from one of these types would therefore fill the wrong fields
 * if decoded as the other.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DWeaponBattle")]
    public class DWeaponBattle : Utils.msg_base {
        public DWeaponBattle() {
        }

        private int _advLv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"advLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int advLv {
            get { return _advLv; }
            set { _advLv = value; }
        }

        private int _sagecraftLv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sagecraftLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sagecraftLv {
            get { return _sagecraftLv; }
            set { _sagecraftLv = value; }
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        private int _starLv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"starLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starLv {
            get { return _starLv; }
            set { _starLv = value; }
        }
    }
}
