/*
 * Carries twelve optional integer stats as a protobuf-net message, each stored in a nullable
 * backing field so an unsent stat stays distinguishable from a zero one. Every stat repeats one
 * pattern: a property and get/set pair that read 0 when unset, a Specified flag tracking presence,
 * and ShouldSerialize/Reset hooks that let the serializer skip absent stats and clear them.
 * UpdateDProp applies another DProp as a partial update, overwriting only the stats present in it,
 * so a sender can transmit just the stats that changed.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msg
{
    [Serializable, ProtoContract(Name = @"DProp")]
    public class DProp : Utils.msg_base
    {
        /// <summary>
        /// Tag 1 identifies HpMax on the wire, and the tags run 1 through 12 below; renumbering any
        /// of them makes previously encoded DProp data decode into the wrong stat. TwosComplement
        /// writes a plain varint, so a negative value costs ten bytes rather than the shorter
        /// ZigZag form.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"HpMax", DataFormat = DataFormat.TwosComplement)]
        public int HpMax
        {
            // An unset HpMax reads as 0 here, so zero and absent look the same unless
            // HpMaxSpecified is checked.
            get => _HpMax ?? default(int);
            set => _HpMax = value;
        }
        /// <summary>
        /// These share storage with the HpMax property; either route marks the stat present, even
        /// when the value written is 0.
        /// </summary>
        public int getHpMax() { return _HpMax ?? default(int); }
        public void setHpMax(int value) { _HpMax = value; }
        /// <summary>
        /// Browsable(false) keeps the presence flag out of property grids and designers, which show
        /// HpMax itself.
        /// </summary>
        [Browsable(false)]
        public bool HpMaxSpecified
        {
            get => _HpMax != null;
            // Changes state only when the flag flips. Setting true on an unset stat stores 0 and
            // makes it present, setting false drops the value to null, and setting true on a stat
            // holding, say, 250 leaves 250 untouched.
            set { if (value == (_HpMax == null)) _HpMax = value ? HpMax : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by name to decide whether to write tag 1, so an absent HpMax is
        /// left out of the output entirely.
        /// </summary>
        private bool ShouldSerializeHpMax() => HpMaxSpecified;
        /// <summary>
        /// Clears the stat back to absent through the flag setter.
        /// </summary>
        private void ResetHpMax() => HpMaxSpecified = false;

        [ProtoMember(2, IsRequired = false, Name = @"Energy", DataFormat = DataFormat.TwosComplement)]
        public int Energy
        {
            // Reading Energy on a message that never carried it gives 0; check EnergySpecified
            // before treating that as a real energy of zero.
            get => _Energy ?? default(int);
            set => _Energy = value;
        }
        public int getEnergy() { return _Energy ?? default(int); }
        public void setEnergy(int value) { _Energy = value; }
        [Browsable(false)]
        public bool EnergySpecified
        {
            get => _Energy != null;
            set { if (value == (_Energy == null)) _Energy = value ? Energy : (int?)null; }
        }
        private bool ShouldSerializeEnergy() => EnergySpecified;
        private void ResetEnergy() => EnergySpecified = false;

        [ProtoMember(3, IsRequired = false, Name = @"Anger", DataFormat = DataFormat.TwosComplement)]
        public int Anger
        {
            // Any int is accepted, including negatives; no range is enforced here for Anger or any
            // other stat.
            get => _Anger ?? default(int);
            set => _Anger = value;
        }
        public int getAnger() { return _Anger ?? default(int); }
        public void setAnger(int value) { _Anger = value; }
        [Browsable(false)]
        public bool AngerSpecified
        {
            get => _Anger != null;
            set { if (value == (_Anger == null)) _Anger = value ? Anger : (int?)null; }
        }
        private bool ShouldSerializeAnger() => AngerSpecified;
        private void ResetAnger() => AngerSpecified = false;

        [ProtoMember(4, IsRequired = false, Name = @"Atk", DataFormat = DataFormat.TwosComplement)]
        public int Atk
        {
            // Atk, Def and every later stat below follow the HpMax pattern exactly, differing only
            // in tag number and backing field.
            get => _Atk ?? default(int);
            set => _Atk = value;
        }
        public int getAtk() { return _Atk ?? default(int); }
        public void setAtk(int value) { _Atk = value; }
        [Browsable(false)]
        public bool AtkSpecified
        {
            get => _Atk != null;
            // Clearing AtkSpecified, directly or through ResetAtk, is the only way to make Atk
            // absent again after a set, since setAtk and the property cannot store null.
            set { if (value == (_Atk == null)) _Atk = value ? Atk : (int?)null; }
        }
        private bool ShouldSerializeAtk() => AtkSpecified;
        private void ResetAtk() => AtkSpecified = false;

        [ProtoMember(5, IsRequired = false, Name = @"Def", DataFormat = DataFormat.TwosComplement)]
        public int Def
        {
            get => _Def ?? default(int);
            set => _Def = value;
        }
        public int getDef() { return _Def ?? default(int); }
        public void setDef(int value) { _Def = value; }
        [Browsable(false)]
        public bool DefSpecified
        {
            get => _Def != null;
            set { if (value == (_Def == null)) _Def = value ? Def : (int?)null; }
        }
        private bool ShouldSerializeDef() => DefSpecified;
        private void ResetDef() => DefSpecified = false;

        [ProtoMember(6, IsRequired = false, Name = @"Hit", DataFormat = DataFormat.TwosComplement)]
        public int Hit
        {
            get => _Hit ?? default(int);
            set => _Hit = value;
        }
        public int getHit() { return _Hit ?? default(int); }
        public void setHit(int value) { _Hit = value; }
        [Browsable(false)]
        public bool HitSpecified
        {
            get => _Hit != null;
            set { if (value == (_Hit == null)) _Hit = value ? Hit : (int?)null; }
        }
        private bool ShouldSerializeHit() => HitSpecified;
        private void ResetHit() => HitSpecified = false;

        [ProtoMember(7, IsRequired = false, Name = @"Dodge", DataFormat = DataFormat.TwosComplement)]
        public int Dodge
        {
            get => _Dodge ?? default(int);
            set => _Dodge = value;
        }
        public int getDodge() { return _Dodge ?? default(int); }
        public void setDodge(int value) { _Dodge = value; }
        [Browsable(false)]
        public bool DodgeSpecified
        {
            get => _Dodge != null;
            set { if (value == (_Dodge == null)) _Dodge = value ? Dodge : (int?)null; }
        }
        private bool ShouldSerializeDodge() => DodgeSpecified;
        private void ResetDodge() => DodgeSpecified = false;

        [ProtoMember(8, IsRequired = false, Name = @"Crit", DataFormat = DataFormat.TwosComplement)]
        public int Crit
        {
            get => _Crit ?? default(int);
            set => _Crit = value;
        }
        public int getCrit() { return _Crit ?? default(int); }
        public void setCrit(int value) { _Crit = value; }
        [Browsable(false)]
        public bool CritSpecified
        {
            get => _Crit != null;
            set { if (value == (_Crit == null)) _Crit = value ? Crit : (int?)null; }
        }
        private bool ShouldSerializeCrit() => CritSpecified;
        private void ResetCrit() => CritSpecified = false;

        [ProtoMember(9, IsRequired = false, Name = @"AntiCrit", DataFormat = DataFormat.TwosComplement)]
        public int AntiCrit
        {
            get => _AntiCrit ?? default(int);
            set => _AntiCrit = value;
        }
        public int getAntiCrit() { return _AntiCrit ?? default(int); }
        public void setAntiCrit(int value) { _AntiCrit = value; }
        [Browsable(false)]
        public bool AntiCritSpecified
        {
            get => _AntiCrit != null;
            set { if (value == (_AntiCrit == null)) _AntiCrit = value ? AntiCrit : (int?)null; }
        }
        private bool ShouldSerializeAntiCrit() => AntiCritSpecified;
        private void ResetAntiCrit() => AntiCritSpecified = false;

        [ProtoMember(10, IsRequired = false, Name = @"AtkSpeed", DataFormat = DataFormat.TwosComplement)]
        public int AtkSpeed
        {
            get => _AtkSpeed ?? default(int);
            set => _AtkSpeed = value;
        }
        public int getAtkSpeed() { return _AtkSpeed ?? default(int); }
        public void setAtkSpeed(int value) { _AtkSpeed = value; }
        [Browsable(false)]
        public bool AtkSpeedSpecified
        {
            get => _AtkSpeed != null;
            set { if (value == (_AtkSpeed == null)) _AtkSpeed = value ? AtkSpeed : (int?)null; }
        }
        private bool ShouldSerializeAtkSpeed() => AtkSpeedSpecified;
        private void ResetAtkSpeed() => AtkSpeedSpecified = false;

        [ProtoMember(11, IsRequired = false, Name = @"MoveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int MoveSpeed
        {
            get => _MoveSpeed ?? default(int);
            set => _MoveSpeed = value;
        }
        public int getMoveSpeed() { return _MoveSpeed ?? default(int); }
        public void setMoveSpeed(int value) { _MoveSpeed = value; }
        [Browsable(false)]
        public bool MoveSpeedSpecified
        {
            get => _MoveSpeed != null;
            set { if (value == (_MoveSpeed == null)) _MoveSpeed = value ? MoveSpeed : (int?)null; }
        }
        private bool ShouldSerializeMoveSpeed() => MoveSpeedSpecified;
        private void ResetMoveSpeed() => MoveSpeedSpecified = false;

        /// <summary>
        /// WeaponSkillSpeed carries tag 12, the highest here. A new stat needs an unused tag, a
        /// backing field and a matching branch in UpdateDProp, or merges will drop it without any
        /// error.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"WeaponSkillSpeed", DataFormat = DataFormat.TwosComplement)]
        public int WeaponSkillSpeed
        {
            get => _WeaponSkillSpeed ?? default(int);
            set => _WeaponSkillSpeed = value;
        }
        public int getWeaponSkillSpeed() { return _WeaponSkillSpeed ?? default(int); }
        public void setWeaponSkillSpeed(int value) { _WeaponSkillSpeed = value; }
        [Browsable(false)]
        public bool WeaponSkillSpeedSpecified
        {
            get => _WeaponSkillSpeed != null;
            set { if (value == (_WeaponSkillSpeed == null)) _WeaponSkillSpeed = value ? WeaponSkillSpeed : (int?)null; }
        }
        private bool ShouldSerializeWeaponSkillSpeed() => WeaponSkillSpeedSpecified;
        private void ResetWeaponSkillSpeed() => WeaponSkillSpeedSpecified = false;

        /// <summary>
        /// All twelve backing fields start null, so a freshly constructed DProp reports every
        /// Specified flag false and writes none of these members.
        /// </summary>
        private int? _HpMax;
        private int? _Energy;
        private int? _Anger;
        private int? _Atk;
        private int? _Def;
        private int? _Hit;
        private int? _Dodge;
        private int? _Crit;
        private int? _AntiCrit;
        private int? _AtkSpeed;
        private int? _MoveSpeed;
        private int? _WeaponSkillSpeed;

        public DProp ()
        {
        }

    
        /// <summary>
        /// Merges target into this instance stat by stat: a present stat overwrites the current
        /// value, and an absent one leaves it alone. For example, this with Atk 100 and Def 40,
        /// merged with a target carrying only Def 55, ends with Atk 100 and Def 55. The twelve
        /// checks are independent, so their order does not matter, and a null target throws
        /// NullReferenceException at the first check.
        /// </summary>
        public void UpdateDProp(DProp target) 
        {
            if (target.HpMaxSpecified)
            {
                this._HpMax = target.HpMax;
            }
            if (target.EnergySpecified)
            {
                this._Energy = target.Energy;
            }
            if (target.AngerSpecified)
            {
                this._Anger = target.Anger;
            }
            if (target.AtkSpecified)
            {
                this._Atk = target.Atk;
            }
            if (target.DefSpecified)
            {
                this._Def = target.Def;
            }
            if (target.HitSpecified)
            {
                this._Hit = target.Hit;
            }
            if (target.DodgeSpecified)
            {
                this._Dodge = target.Dodge;
            }
            if (target.CritSpecified)
            {
                this._Crit = target.Crit;
            }
            if (target.AntiCritSpecified)
            {
                this._AntiCrit = target.AntiCrit;
            }
            if (target.AtkSpeedSpecified)
            {
                this._AtkSpeed = target.AtkSpeed;
            }
            if (target.MoveSpeedSpecified)
            {
                this._MoveSpeed = target.MoveSpeed;
            }
            if (target.WeaponSkillSpeedSpecified)
            {
                this._WeaponSkillSpeed = target.WeaponSkillSpeed;
            }
        }

    }
}
