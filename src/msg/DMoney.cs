/*
 * Holds up to 21 optional 64-bit integer amounts as one protobuf-net message, each stored as a
 * nullable long so that "not set" stays distinct from zero. Every amount follows the same pattern.
 * A property and a get/set method pair read an absent amount as 0, and writing any value marks the
 * amount present. A Specified flag reports and toggles presence. Private ShouldSerialize and Reset
 * hooks let the serializer skip absent amounts. UpdateDMoney merges another instance into this one
 * by copying only the amounts the other instance has set, so a partial update leaves the rest of
 * the state untouched.
 */
namespace msg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// [Serializable] lets runtime serializers copy the private nullable fields directly, so
    /// presence survives that path as well as the protobuf one. The ProtoContract name is the
    /// message name protobuf-net uses for this type.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="DMoney")]
    public class DMoney : Utils.msg_base
    {
        /// <summary>
        /// Backing store for tag 1. Null means the amount was never set or was cleared, which is
        /// what CoinSpecified and ShouldSerializeCoin test. Any non-null value, 0 included, counts
        /// as present.
        /// </summary>
        private long? _Coin;
        private long? _Gold;
        private long? _Act;
        private long? _Exp;
        /// <summary>
        /// Money5 through Money21 back tags 5 to 21 in the same way, and the number in each name
        /// matches its protobuf tag. Together the 21 fields cover tags 1 to 21 with no gaps, and
        /// all of them start out null in a new instance.
        /// </summary>
        private long? _Money5;
        private long? _Money6;
        private long? _Money7;
        private long? _Money8;
        private long? _Money9;
        private long? _Money10;
        private long? _Money11;
        private long? _Money12;
        private long? _Money13;
        private long? _Money14;
        private long? _Money15;
        private long? _Money16;
        private long? _Money17;
        private long? _Money18;
        private long? _Money19;
        private long? _Money20;
        private long? _Money21;

        /// <summary>
        /// Merges target into this instance field by field. An amount is copied only when target
        /// has it set, and amounts target leaves unset keep their current value here. Example: this
        /// has Coin 100 and Gold 5, and target has Coin 0 set and Gold unset; afterwards Coin is 0
        /// and Gold is still 5. Because an unset amount is skipped rather than copied as null, this
        /// merge can set or overwrite amounts but never clear one. A null target throws
        /// NullReferenceException at the first check.
        /// </summary>
        public void UpdateDMoney(DMoney target)
        {
            // Presence, not value, decides the copy, so a specified 0 overwrites an existing
            // amount while an absent one never does.
            if (target.CoinSpecified)
            {
                // target.Coin is read through the getter, which yields the stored value because
                // CoinSpecified was just true. Wrapping it in a new long? marks the amount present
                // here too. long? is a value type, so later changes to target do not reach this
                // instance.
                this._Coin = new long?(target.Coin);
            }
            if (target.GoldSpecified)
            {
                this._Gold = new long?(target.Gold);
            }
            if (target.ActSpecified)
            {
                this._Act = new long?(target.Act);
            }
            if (target.ExpSpecified)
            {
                this._Exp = new long?(target.Exp);
            }
            // The checks are independent of each other and of their order, and each touches only
            // its own field pair. A new tag would need one more block of this shape.
            if (target.Money5Specified)
            {
                this._Money5 = new long?(target.Money5);
            }
            if (target.Money6Specified)
            {
                this._Money6 = new long?(target.Money6);
            }
            if (target.Money7Specified)
            {
                this._Money7 = new long?(target.Money7);
            }
            if (target.Money8Specified)
            {
                this._Money8 = new long?(target.Money8);
            }
            if (target.Money9Specified)
            {
                this._Money9 = new long?(target.Money9);
            }
            if (target.Money10Specified)
            {
                this._Money10 = new long?(target.Money10);
            }
            if (target.Money11Specified)
            {
                this._Money11 = new long?(target.Money11);
            }
            if (target.Money12Specified)
            {
                this._Money12 = new long?(target.Money12);
            }
            if (target.Money13Specified)
            {
                this._Money13 = new long?(target.Money13);
            }
            if (target.Money14Specified)
            {
                this._Money14 = new long?(target.Money14);
            }
            if (target.Money15Specified)
            {
                this._Money15 = new long?(target.Money15);
            }
            if (target.Money16Specified)
            {
                this._Money16 = new long?(target.Money16);
            }
            if (target.Money17Specified)
            {
                this._Money17 = new long?(target.Money17);
            }
            if (target.Money18Specified)
            {
                this._Money18 = new long?(target.Money18);
            }
            if (target.Money19Specified)
            {
                this._Money19 = new long?(target.Money19);
            }
            if (target.Money20Specified)
            {
                this._Money20 = new long?(target.Money20);
            }
            // Money21 is the last field merged. Calling UpdateDMoney(this) reassigns every set
            // amount to itself and changes nothing.
            if (target.Money21Specified)
            {
                this._Money21 = new long?(target.Money21);
            }
        }

        /// <summary>
        /// Tag 1 is optional on the wire. TwosComplement writes the long as a plain varint, so
        /// small non-negative amounts are short but every negative amount takes ten bytes. For
        /// example, Coin = -1 encodes as the one-byte key 8, which is (1 &lt;&lt; 3) | 0, followed
        /// by ten value bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="Coin", DataFormat=DataFormat.TwosComplement)]
        public long Coin
        {
            get
            {
                // Absent reads as 0, so this getter cannot tell an unset Coin from a stored zero;
                // CoinSpecified is the way to distinguish them.
                long? nullable = this._Coin;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                // Assigning always marks the amount present, even for 0. After Coin = 0 the value
                // is serialized as an explicit zero rather than omitted.
                this._Coin = new long?(value);
            }
        }

        /// <summary>
        /// Method form of the Coin getter with identical logic: it returns the stored amount, or 0
        /// when absent.
        /// </summary>
        public long getCoin()
        {
            long? nullable = this._Coin;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        /// <summary>
        /// Method form of the Coin setter; like the property, it makes the amount present whatever
        /// value is passed.
        /// </summary>
        public void setCoin(long value)
        {
            this._Coin = new long?(value);
        }
        /// <summary>
        /// Browsable(false) hides this flag from property grids and designers. Code can still use
        /// it to test or change presence.
        /// </summary>
        [Browsable(false)]
        public bool CoinSpecified
        {
            get
            {
                long? nullable = this._Coin;
                // True exactly when _Coin holds a value, including a stored 0.
                return nullable.HasValue;
            }
            set
            {
                // value == !HasValue is true only when the requested state differs from the
                // current one. Setting the flag to the state it already has therefore does nothing
                // and keeps the stored amount.
                if (value == !this._Coin.HasValue)
                {
                    // Turning presence on reads Coin while it is still absent, so the field
                    // becomes a present 0. Turning it off discards the amount. Example: with Coin
                    // 40, setting CoinSpecified = false and then CoinSpecified = true leaves Coin
                    // at 0, not 40.
                    this._Coin = value ? new long?(this.Coin) : null;
                }
            }
        }

        /// <summary>
        /// Private hook found by name under the ShouldSerializeX convention that protobuf-net
        /// follows. Returning CoinSpecified makes an absent Coin be left out of the output instead
        /// of being written as 0.
        /// </summary>
        private bool ShouldSerializeCoin()
        {
            return this.CoinSpecified;
        }

        /// <summary>
        /// Companion ResetX hook: it returns Coin to the absent state. On an already absent Coin,
        /// the Specified setter makes this a no-op.
        /// </summary>
        private void ResetCoin()
        {
            this.CoinSpecified = false;
        }

        /// <summary>
        /// Tag 2 uses the same optional TwosComplement encoding. Its one-byte key is (2 &lt;&lt; 3)
        /// | 0 = 16, followed by the varint of Gold.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="Gold", DataFormat=DataFormat.TwosComplement)]
        public long Gold
        {
            get
            {
                long? nullable = this._Gold;
                // Same absent-as-zero read as Coin; GoldSpecified tells a stored 0 apart from no
                // value.
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Gold = new long?(value);
            }
        }

        public long getGold()
        {
            long? nullable = this._Gold;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setGold(long value)
        {
            // Same write rule as the property: setGold(0) leaves Gold present with value 0.
            this._Gold = new long?(value);
        }
        [Browsable(false)]
        public bool GoldSpecified
        {
            get
            {
                long? nullable = this._Gold;
                return nullable.HasValue;
            }
            set
            {
                // Only a change of state writes to _Gold. Asking for false when Gold is already
                // absent, or for true when it is present, leaves _Gold untouched.
                if (value == !this._Gold.HasValue)
                {
                    // Gold = 9 followed by GoldSpecified = true changes nothing, and Gold stays 9.
                    // With Gold absent, GoldSpecified = true makes Gold a present 0 that will be
                    // serialized as 0.
                    this._Gold = value ? new long?(this.Gold) : null;
                }
            }
        }

        /// <summary>
        /// When this returns false, tag 2 is omitted entirely. A fresh DMoney read from that data
        /// therefore leaves Gold absent, and its Gold getter yields 0.
        /// </summary>
        private bool ShouldSerializeGold()
        {
            return this.GoldSpecified;
        }

        private void ResetGold()
        {
            this.GoldSpecified = false;
        }

        /// <summary>
        /// Tag 3, an optional TwosComplement varint like tags 1 and 2, with key (3 &lt;&lt; 3) | 0
        /// = 24.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="Act", DataFormat=DataFormat.TwosComplement)]
        public long Act
        {
            get
            {
                long? nullable = this._Act;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                // Any assignment, including 0, makes Act present, so UpdateDMoney will copy it
                // from this instance.
                this._Act = new long?(value);
            }
        }

        public long getAct()
        {
            long? nullable = this._Act;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setAct(long value)
        {
            this._Act = new long?(value);
        }
        [Browsable(false)]
        public bool ActSpecified
        {
            get
            {
                long? nullable = this._Act;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Act.HasValue)
                {
                    // Same toggle rule as Coin: ActSpecified = true on an absent Act stores 0, and
                    // false drops whatever amount was held.
                    this._Act = value ? new long?(this.Act) : null;
                }
            }
        }

        private bool ShouldSerializeAct()
        {
            return this.ActSpecified;
        }

        private void ResetAct()
        {
            this.ActSpecified = false;
        }

        /// <summary>
        /// Tag 4 is the last of the named amounts before the numbered Money fields; its encoding
        /// rules match tag 1.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="Exp", DataFormat=DataFormat.TwosComplement)]
        public long Exp
        {
            get
            {
                long? nullable = this._Exp;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Exp = new long?(value);
            }
        }

        /// <summary>
        /// getExp and the Exp getter share one formula, so both report 0 for an absent Exp.
        /// </summary>
        public long getExp()
        {
            long? nullable = this._Exp;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setExp(long value)
        {
            this._Exp = new long?(value);
        }
        [Browsable(false)]
        public bool ExpSpecified
        {
            get
            {
                long? nullable = this._Exp;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Exp.HasValue)
                {
                    // Setting Exp = 7 and then ExpSpecified = false makes _Exp null, and Exp reads
                    // 0. The 7 cannot be recovered by setting the flag back to true.
                    this._Exp = value ? new long?(this.Exp) : null;
                }
            }
        }

        private bool ShouldSerializeExp()
        {
            return this.ExpSpecified;
        }

        private void ResetExp()
        {
            this.ExpSpecified = false;
        }

        /// <summary>
        /// Tag 5 begins the numbered amounts. Each MoneyN carries tag N with the same optional
        /// TwosComplement encoding, so the suffix gives its wire field.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="Money5", DataFormat=DataFormat.TwosComplement)]
        public long Money5
        {
            get
            {
                long? nullable = this._Money5;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                // Writing any value, including 0, makes Money5 present, which is what lets
                // UpdateDMoney copy it later.
                this._Money5 = new long?(value);
            }
        }

        public long getMoney5()
        {
            long? nullable = this._Money5;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney5(long value)
        {
            this._Money5 = new long?(value);
        }
        [Browsable(false)]
        public bool Money5Specified
        {
            get
            {
                long? nullable = this._Money5;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money5.HasValue)
                {
                    this._Money5 = value ? new long?(this.Money5) : null;
                }
            }
        }

        private bool ShouldSerializeMoney5()
        {
            // An absent Money5 is skipped on write, so a DMoney with only some amounts set
            // serializes to just those tags.
            return this.Money5Specified;
        }

        private void ResetMoney5()
        {
            this.Money5Specified = false;
        }

        /// <summary>
        /// Tag 6; a value such as 300 encodes as key byte 48, which is (6 &lt;&lt; 3) | 0, followed
        /// by the two varint bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="Money6", DataFormat=DataFormat.TwosComplement)]
        public long Money6
        {
            get
            {
                long? nullable = this._Money6;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money6 = new long?(value);
            }
        }

        public long getMoney6()
        {
            long? nullable = this._Money6;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney6(long value)
        {
            this._Money6 = new long?(value);
        }
        [Browsable(false)]
        public bool Money6Specified
        {
            get
            {
                long? nullable = this._Money6;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money6.HasValue)
                {
                    // Turning presence on for an absent Money6 stores 0; turning it off throws the
                    // current amount away.
                    this._Money6 = value ? new long?(this.Money6) : null;
                }
            }
        }

        private bool ShouldSerializeMoney6()
        {
            return this.Money6Specified;
        }

        private void ResetMoney6()
        {
            this.Money6Specified = false;
        }

        /// <summary>
        /// Tag 7, same optional varint encoding as the other amounts.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="Money7", DataFormat=DataFormat.TwosComplement)]
        public long Money7
        {
            get
            {
                long? nullable = this._Money7;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money7 = new long?(value);
            }
        }

        /// <summary>
        /// getMoney7 and setMoney7 duplicate the Money7 property. Both routes read and write the
        /// same _Money7, so they can be mixed freely.
        /// </summary>
        public long getMoney7()
        {
            long? nullable = this._Money7;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney7(long value)
        {
            this._Money7 = new long?(value);
        }
        [Browsable(false)]
        public bool Money7Specified
        {
            get
            {
                long? nullable = this._Money7;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money7.HasValue)
                {
                    this._Money7 = value ? new long?(this.Money7) : null;
                }
            }
        }

        private bool ShouldSerializeMoney7()
        {
            return this.Money7Specified;
        }

        private void ResetMoney7()
        {
            this.Money7Specified = false;
        }

        /// <summary>
        /// Tag 8; a negative Money8 costs ten value bytes, like every other amount under
        /// TwosComplement.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="Money8", DataFormat=DataFormat.TwosComplement)]
        public long Money8
        {
            get
            {
                long? nullable = this._Money8;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money8 = new long?(value);
            }
        }

        public long getMoney8()
        {
            long? nullable = this._Money8;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney8(long value)
        {
            this._Money8 = new long?(value);
        }
        [Browsable(false)]
        public bool Money8Specified
        {
            get
            {
                long? nullable = this._Money8;
                return nullable.HasValue;
            }
            set
            {
                // The flag setter writes only when the requested presence differs from the current
                // presence of Money8.
                if (value == !this._Money8.HasValue)
                {
                    this._Money8 = value ? new long?(this.Money8) : null;
                }
            }
        }

        private bool ShouldSerializeMoney8()
        {
            return this.Money8Specified;
        }

        private void ResetMoney8()
        {
            this.Money8Specified = false;
        }

        /// <summary>
        /// Tag 9, key byte (9 &lt;&lt; 3) | 0 = 72.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="Money9", DataFormat=DataFormat.TwosComplement)]
        public long Money9
        {
            get
            {
                long? nullable = this._Money9;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money9 = new long?(value);
            }
        }

        public long getMoney9()
        {
            long? nullable = this._Money9;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney9(long value)
        {
            this._Money9 = new long?(value);
        }
        [Browsable(false)]
        public bool Money9Specified
        {
            get
            {
                long? nullable = this._Money9;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money9.HasValue)
                {
                    // Money9Specified = true on an absent Money9 yields a present 0; on a present
                    // one it changes nothing.
                    this._Money9 = value ? new long?(this.Money9) : null;
                }
            }
        }

        private bool ShouldSerializeMoney9()
        {
            return this.Money9Specified;
        }

        private void ResetMoney9()
        {
            this.Money9Specified = false;
        }

        /// <summary>
        /// Tag 10 follows the same optional TwosComplement pattern.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="Money10", DataFormat=DataFormat.TwosComplement)]
        public long Money10
        {
            get
            {
                long? nullable = this._Money10;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money10 = new long?(value);
            }
        }

        public long getMoney10()
        {
            long? nullable = this._Money10;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney10(long value)
        {
            this._Money10 = new long?(value);
        }
        [Browsable(false)]
        public bool Money10Specified
        {
            get
            {
                long? nullable = this._Money10;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money10.HasValue)
                {
                    this._Money10 = value ? new long?(this.Money10) : null;
                }
            }
        }

        private bool ShouldSerializeMoney10()
        {
            return this.Money10Specified;
        }

        /// <summary>
        /// Reset clears Money10 to absent. Afterwards Money10 reads 0 and ShouldSerializeMoney10
        /// returns false.
        /// </summary>
        private void ResetMoney10()
        {
            this.Money10Specified = false;
        }

        /// <summary>
        /// Tag 11, same encoding and presence rules as tag 1.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="Money11", DataFormat=DataFormat.TwosComplement)]
        public long Money11
        {
            get
            {
                long? nullable = this._Money11;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money11 = new long?(value);
            }
        }

        public long getMoney11()
        {
            long? nullable = this._Money11;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney11(long value)
        {
            this._Money11 = new long?(value);
        }
        [Browsable(false)]
        public bool Money11Specified
        {
            get
            {
                long? nullable = this._Money11;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money11.HasValue)
                {
                    // Disabling presence nulls _Money11, and re-enabling it afterwards yields 0
                    // rather than the earlier amount.
                    this._Money11 = value ? new long?(this.Money11) : null;
                }
            }
        }

        private bool ShouldSerializeMoney11()
        {
            return this.Money11Specified;
        }

        private void ResetMoney11()
        {
            this.Money11Specified = false;
        }

        /// <summary>
        /// Tag 12; for example, Money12 = 1 encodes as key byte 96 followed by the single byte
        /// 0x01.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="Money12", DataFormat=DataFormat.TwosComplement)]
        public long Money12
        {
            get
            {
                long? nullable = this._Money12;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money12 = new long?(value);
            }
        }

        public long getMoney12()
        {
            long? nullable = this._Money12;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney12(long value)
        {
            this._Money12 = new long?(value);
        }
        [Browsable(false)]
        public bool Money12Specified
        {
            get
            {
                long? nullable = this._Money12;
                // True for any stored Money12, including 0 and negative amounts.
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money12.HasValue)
                {
                    this._Money12 = value ? new long?(this.Money12) : null;
                }
            }
        }

        private bool ShouldSerializeMoney12()
        {
            return this.Money12Specified;
        }

        private void ResetMoney12()
        {
            this.Money12Specified = false;
        }

        /// <summary>
        /// Tag 13, optional like the rest; UpdateDMoney copies it only when the source has it set.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="Money13", DataFormat=DataFormat.TwosComplement)]
        public long Money13
        {
            get
            {
                long? nullable = this._Money13;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money13 = new long?(value);
            }
        }

        public long getMoney13()
        {
            long? nullable = this._Money13;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney13(long value)
        {
            this._Money13 = new long?(value);
        }
        [Browsable(false)]
        public bool Money13Specified
        {
            get
            {
                long? nullable = this._Money13;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money13.HasValue)
                {
                    this._Money13 = value ? new long?(this.Money13) : null;
                }
            }
        }

        private bool ShouldSerializeMoney13()
        {
            // Returning false keeps an absent Money13 off the wire.
            return this.Money13Specified;
        }

        private void ResetMoney13()
        {
            this.Money13Specified = false;
        }

        /// <summary>
        /// Tag 14; its key (14 &lt;&lt; 3) | 0 = 112 still fits in one byte.
        /// </summary>
        [ProtoMember(14, IsRequired=false, Name="Money14", DataFormat=DataFormat.TwosComplement)]
        public long Money14
        {
            get
            {
                long? nullable = this._Money14;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money14 = new long?(value);
            }
        }

        public long getMoney14()
        {
            long? nullable = this._Money14;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney14(long value)
        {
            this._Money14 = new long?(value);
        }
        [Browsable(false)]
        public bool Money14Specified
        {
            get
            {
                long? nullable = this._Money14;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money14.HasValue)
                {
                    // No-op when the requested presence already matches the current state, so an
                    // existing Money14 is preserved.
                    this._Money14 = value ? new long?(this.Money14) : null;
                }
            }
        }

        private bool ShouldSerializeMoney14()
        {
            return this.Money14Specified;
        }

        private void ResetMoney14()
        {
            this.Money14Specified = false;
        }

        /// <summary>
        /// Tag 15 is the highest tag whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120, which
        /// is below 128.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="Money15", DataFormat=DataFormat.TwosComplement)]
        public long Money15
        {
            get
            {
                long? nullable = this._Money15;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money15 = new long?(value);
            }
        }

        public long getMoney15()
        {
            long? nullable = this._Money15;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney15(long value)
        {
            this._Money15 = new long?(value);
        }
        [Browsable(false)]
        public bool Money15Specified
        {
            get
            {
                long? nullable = this._Money15;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money15.HasValue)
                {
                    this._Money15 = value ? new long?(this.Money15) : null;
                }
            }
        }

        private bool ShouldSerializeMoney15()
        {
            return this.Money15Specified;
        }

        private void ResetMoney15()
        {
            // Reset moves Money15 back to absent; calling it again changes nothing.
            this.Money15Specified = false;
        }

        /// <summary>
        /// 0x10 is tag 16, the first whose key needs two varint bytes, since (16 &lt;&lt; 3) | 0 =
        /// 128. The hex literal has the same value as writing 16.
        /// </summary>
        [ProtoMember(0x10, IsRequired=false, Name="Money16", DataFormat=DataFormat.TwosComplement)]
        public long Money16
        {
            get
            {
                long? nullable = this._Money16;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money16 = new long?(value);
            }
        }

        public long getMoney16()
        {
            long? nullable = this._Money16;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney16(long value)
        {
            this._Money16 = new long?(value);
        }
        [Browsable(false)]
        public bool Money16Specified
        {
            get
            {
                long? nullable = this._Money16;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money16.HasValue)
                {
                    // Same toggle rule as the other amounts: a new present Money16 starts at 0.
                    this._Money16 = value ? new long?(this.Money16) : null;
                }
            }
        }

        private bool ShouldSerializeMoney16()
        {
            return this.Money16Specified;
        }

        private void ResetMoney16()
        {
            this.Money16Specified = false;
        }

        /// <summary>
        /// 0x11 is tag 17, a two-byte key like every tag from 16 up.
        /// </summary>
        [ProtoMember(0x11, IsRequired=false, Name="Money17", DataFormat=DataFormat.TwosComplement)]
        public long Money17
        {
            get
            {
                long? nullable = this._Money17;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money17 = new long?(value);
            }
        }

        public long getMoney17()
        {
            long? nullable = this._Money17;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney17(long value)
        {
            this._Money17 = new long?(value);
        }
        [Browsable(false)]
        public bool Money17Specified
        {
            get
            {
                long? nullable = this._Money17;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money17.HasValue)
                {
                    // Re-enabling presence after a clear gives Money17 the value 0, not the
                    // previous amount.
                    this._Money17 = value ? new long?(this.Money17) : null;
                }
            }
        }

        private bool ShouldSerializeMoney17()
        {
            return this.Money17Specified;
        }

        private void ResetMoney17()
        {
            this.Money17Specified = false;
        }

        /// <summary>
        /// 0x12 is tag 18, following the same encoding and presence rules.
        /// </summary>
        [ProtoMember(0x12, IsRequired=false, Name="Money18", DataFormat=DataFormat.TwosComplement)]
        public long Money18
        {
            get
            {
                long? nullable = this._Money18;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money18 = new long?(value);
            }
        }

        public long getMoney18()
        {
            long? nullable = this._Money18;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney18(long value)
        {
            this._Money18 = new long?(value);
        }
        [Browsable(false)]
        public bool Money18Specified
        {
            get
            {
                long? nullable = this._Money18;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money18.HasValue)
                {
                    this._Money18 = value ? new long?(this.Money18) : null;
                }
            }
        }

        private bool ShouldSerializeMoney18()
        {
            // Absent Money18 is omitted from the output instead of written as 0.
            return this.Money18Specified;
        }

        private void ResetMoney18()
        {
            this.Money18Specified = false;
        }

        /// <summary>
        /// 0x13 is tag 19, key (19 &lt;&lt; 3) | 0 = 152, which takes two bytes.
        /// </summary>
        [ProtoMember(0x13, IsRequired=false, Name="Money19", DataFormat=DataFormat.TwosComplement)]
        public long Money19
        {
            get
            {
                long? nullable = this._Money19;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money19 = new long?(value);
            }
        }

        public long getMoney19()
        {
            long? nullable = this._Money19;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney19(long value)
        {
            this._Money19 = new long?(value);
        }
        [Browsable(false)]
        public bool Money19Specified
        {
            get
            {
                long? nullable = this._Money19;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money19.HasValue)
                {
                    // Money19Specified = true on an absent Money19 stores 0 and marks it present.
                    this._Money19 = value ? new long?(this.Money19) : null;
                }
            }
        }

        private bool ShouldSerializeMoney19()
        {
            return this.Money19Specified;
        }

        private void ResetMoney19()
        {
            this.Money19Specified = false;
        }

        /// <summary>
        /// Tag 20 is written in decimal while its neighbours use hex. The value is what counts, and
        /// it continues the 1 to 21 sequence.
        /// </summary>
        [ProtoMember(20, IsRequired=false, Name="Money20", DataFormat=DataFormat.TwosComplement)]
        public long Money20
        {
            get
            {
                long? nullable = this._Money20;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money20 = new long?(value);
            }
        }

        public long getMoney20()
        {
            long? nullable = this._Money20;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney20(long value)
        {
            this._Money20 = new long?(value);
        }
        [Browsable(false)]
        public bool Money20Specified
        {
            get
            {
                long? nullable = this._Money20;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money20.HasValue)
                {
                    // Only a change of state writes; clearing drops the Money20 amount.
                    this._Money20 = value ? new long?(this.Money20) : null;
                }
            }
        }

        private bool ShouldSerializeMoney20()
        {
            return this.Money20Specified;
        }

        private void ResetMoney20()
        {
            this.Money20Specified = false;
        }

        /// <summary>
        /// 0x15 is tag 21, the last field of the message. Its key is (21 &lt;&lt; 3) | 0 = 168, two
        /// bytes like the other tags from 16 up.
        /// </summary>
        [ProtoMember(0x15, IsRequired=false, Name="Money21", DataFormat=DataFormat.TwosComplement)]
        public long Money21
        {
            get
            {
                long? nullable = this._Money21;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
            }
            set
            {
                this._Money21 = new long?(value);
            }
        }

        public long getMoney21()
        {
            long? nullable = this._Money21;
            return (nullable.HasValue ? nullable.GetValueOrDefault() : 0L);
        }
        public void setMoney21(long value)
        {
            // As with every setter here, setMoney21(0) marks Money21 present with value 0.
            this._Money21 = new long?(value);
        }
        [Browsable(false)]
        public bool Money21Specified
        {
            get
            {
                long? nullable = this._Money21;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._Money21.HasValue)
                {
                    this._Money21 = value ? new long?(this.Money21) : null;
                }
            }
        }

        private bool ShouldSerializeMoney21()
        {
            // Returning Money21Specified keeps an absent Money21 off the wire, as for every other
            // amount.
            return this.Money21Specified;
        }

        private void ResetMoney21()
        {
            // Reset leaves Money21 absent, the same state a newly constructed DMoney starts in,
            // since all backing fields default to null.
            this.Money21Specified = false;
        }
    }
}
