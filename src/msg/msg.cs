/*
 * Defines protobuf-net message contracts, each mapping its properties to numbered wire tags and
 * pairing every property with Java-style get and set methods that go through that property. Each
 * class has an Update method that merges another instance of the same type into this one. Required
 * fields are copied unconditionally, optional fields only when the source marks them present,
 * lists only when the source list is non-empty, and nested DRank objects are updated in place.
 * Classes that override _msgid return a fixed integer of their own, while the list-entry and data
 * types (DRankLotteryWeekend, DRankChallengeRep, DFinishNum, DRandomRoom) keep whatever
 * Utils.msg_base provides.
 */
namespace msg {
    /// <summary>
    /// Carries three required integers; because IsRequired is true, protobuf-net writes each one
    /// even when it is 0. The ProtoContract Name sets the contract name used by the serializer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRankLotteryWeekendSelf")]
    public class SCRankLotteryWeekendSelf : Utils.msg_base {
        public SCRankLotteryWeekendSelf() {
        }
        /// <summary>
        /// Backing field for rankSelf; it stays 0 until it is assigned or deserialized.
        /// </summary>
        private int _rankSelf;

        /// <summary>
        /// Overwrites all three values from target with no presence check, so a target whose fields
        /// were never set copies zeros over this instance. target is dereferenced immediately and
        /// must not be null.
        /// </summary>
        public void UpdateSCRankLotteryWeekendSelf(SCRankLotteryWeekendSelf target) {
            rankSelf = target.rankSelf;
            critBigSelf = target.critBigSelf;
            critSmallSelf = target.critSmallSelf;
        }

        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rankSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankSelf {
            get { return _rankSelf; }
            set { _rankSelf = value; }
        }

        /// <summary>
        /// Reads through the property, so any change to the property's getter or setter also
        /// applies to this pair.
        /// </summary>
        public int getRankSelf() {
            return rankSelf;
        }

        public void setRankSelf(int value) {
            rankSelf = value;
        }

        private int _critBigSelf;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"critBigSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critBigSelf {
            get { return _critBigSelf; }
            set { _critBigSelf = value; }
        }

        public int getCritBigSelf() {
            return critBigSelf;
        }

        public void setCritBigSelf(int value) {
            critBigSelf = value;
        }

        private int _critSmallSelf;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"critSmallSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critSmallSelf {
            get { return _critSmallSelf; }
            set { _critSmallSelf = value; }
        }

        public int getCritSmallSelf() {
            return critSmallSelf;
        }

        public void setCritSmallSelf(int value) {
            critSmallSelf = value;
        }

        /// <summary>
        /// Overrides the member declared on Utils.msg_base with a per-class constant; the seven
        /// top-level messages in this namespace return 3504 through 3510, one value each.
        /// </summary>
        public override int _msgid() {
            return 3504;
        }
    }
}

namespace msg {
    /// <summary>
    /// Has no fields, so its serialized payload is empty and only its type and _msgid set it apart
    /// from the other messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRankLotteryWeekend")]
    public class CSRankLotteryWeekend : Utils.msg_base {
        public CSRankLotteryWeekend() {
        }

        /// <summary>
        /// With no fields there is nothing to merge, and the call leaves this instance unchanged.
        /// </summary>
        public void UpdateCSRankLotteryWeekend(CSRankLotteryWeekend target) {
        }

        public override int _msgid() {
            return 3505;
        }
    }
}

namespace msg {
    /// <summary>
    /// Used as the element type of SCRankLotteryWeekend's list and does not override _msgid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRankLotteryWeekend")]
    public class DRankLotteryWeekend : Utils.msg_base {
        public DRankLotteryWeekend() {
        }
        private DRank _dRank;

        /// <summary>
        /// A null target.dRank leaves this dRank untouched. Otherwise the existing DRank object is
        /// reused and filled through UpdateDRank, and a new one is created only when this side has
        /// none. Any other reference to this dRank therefore sees the merged values, while critBig
        /// and critSmall are copied unconditionally.
        /// </summary>
        public void UpdateDRankLotteryWeekend(DRankLotteryWeekend target) {
            if (target.dRank != null) {
                if (dRank == null) {
                    dRank = new global::msg.DRank();
                }
                dRank.UpdateDRank(target.dRank);
            }
            critBig = target.critBig;
            critSmall = target.critSmall;
        }

        /// <summary>
        /// DataFormat.Default on a nested contract writes dRank as a length-delimited sub-message
        /// under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DRank dRank {
            get { return _dRank; }
            set { _dRank = value; }
        }

        public DRank getDRank() {
            return dRank;
        }

        /// <summary>
        /// Replaces the reference itself, unlike Update, which copies into the DRank object already
        /// held.
        /// </summary>
        public void setDRank(DRank value) {
            dRank = value;
        }

        private int _critBig;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"critBig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critBig {
            get { return _critBig; }
            set { _critBig = value; }
        }

        public int getCritBig() {
            return critBig;
        }

        public void setCritBig(int value) {
            critBig = value;
        }

        private int _critSmall;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"critSmall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critSmall {
            get { return _critSmall; }
            set { _critSmall = value; }
        }

        public int getCritSmall() {
            return critSmall;
        }

        public void setCritSmall(int value) {
            critSmall = value;
        }
    }
}

namespace msg {
    /// <summary>
    /// Holds the same three self fields as SCRankLotteryWeekendSelf, but under tags 2 to 4 instead
    /// of 1 to 3, because tag 1 here is the list. A payload of one type therefore does not map
    /// field-for-field onto the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRankLotteryWeekend")]
    public class SCRankLotteryWeekend : Utils.msg_base {
        public SCRankLotteryWeekend() {
        }
        /// <summary>
        /// Being readonly and initialized here, the list is never null. protobuf-net fills it
        /// during deserialization by adding to the instance the getter returns.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DRankLotteryWeekend> _dRankLotteryWeekend = new global::System.Collections.Generic.List<DRankLotteryWeekend>();

        /// <summary>
        /// The list is replaced only when target has entries, so an empty target list cannot clear
        /// it. For example, with 3 local entries and 0 in target, all 3 remain; with 2 in target,
        /// exactly those 2 remain. Entries are added by reference, so both messages then share the
        /// same DRankLotteryWeekend objects and later edits show through either one.
        /// </summary>
        public void UpdateSCRankLotteryWeekend(SCRankLotteryWeekend target) {
            if (target.dRankLotteryWeekend.Count > 0) {
                dRankLotteryWeekend.Clear();
                for (int i = 0; i < target.dRankLotteryWeekend.Count; i++) {
                    dRankLotteryWeekend.Add(target.dRankLotteryWeekend[i]);
                }
            }
            rankSelf = target.rankSelf;
            critBigSelf = target.critBigSelf;
            critSmallSelf = target.critSmallSelf;
        }

        /// <summary>
        /// A repeated field with no IsRequired and no setter; callers and Update can change its
        /// contents but never swap the list instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"dRankLotteryWeekend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DRankLotteryWeekend> dRankLotteryWeekend {
            get { return _dRankLotteryWeekend; }
        }
        private int _rankSelf;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rankSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankSelf {
            get { return _rankSelf; }
            set { _rankSelf = value; }
        }

        public int getRankSelf() {
            return rankSelf;
        }

        public void setRankSelf(int value) {
            rankSelf = value;
        }

        private int _critBigSelf;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"critBigSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critBigSelf {
            get { return _critBigSelf; }
            set { _critBigSelf = value; }
        }

        public int getCritBigSelf() {
            return critBigSelf;
        }

        public void setCritBigSelf(int value) {
            critBigSelf = value;
        }

        private int _critSmallSelf;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"critSmallSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int critSmallSelf {
            get { return _critSmallSelf; }
            set { _critSmallSelf = value; }
        }

        public int getCritSmallSelf() {
            return critSmallSelf;
        }

        public void setCritSmallSelf(int value) {
            critSmallSelf = value;
        }

        public override int _msgid() {
            return 3506;
        }
    }
}

namespace msg {
    /// <summary>
    /// An empty message like CSRankLotteryWeekend, distinguished only by its type and _msgid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRankChallengeRepSelf")]
    public class CSRankChallengeRepSelf : Utils.msg_base {
        public CSRankChallengeRepSelf() {
        }

        public void UpdateCSRankChallengeRepSelf(CSRankChallengeRepSelf target) {
        }

        public override int _msgid() {
            return 3507;
        }
    }
}

namespace msg {
    /// <summary>
    /// Two required integers, each written to the wire even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRankChallengeRepSelf")]
    public class SCRankChallengeRepSelf : Utils.msg_base {
        public SCRankChallengeRepSelf() {
        }
        private int _rankSelf;

        /// <summary>
        /// Copies both fields unconditionally, including zeros from a target that was never filled.
        /// </summary>
        public void UpdateSCRankChallengeRepSelf(SCRankChallengeRepSelf target) {
            rankSelf = target.rankSelf;
            starSelf = target.starSelf;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rankSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankSelf {
            get { return _rankSelf; }
            set { _rankSelf = value; }
        }

        public int getRankSelf() {
            return rankSelf;
        }

        public void setRankSelf(int value) {
            rankSelf = value;
        }

        private int _starSelf;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"starSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starSelf {
            get { return _starSelf; }
            set { _starSelf = value; }
        }

        public int getStarSelf() {
            return starSelf;
        }

        public void setStarSelf(int value) {
            starSelf = value;
        }

        public override int _msgid() {
            return 3508;
        }
    }
}

namespace msg {
    /// <summary>
    /// Carries two required integer fields, sn and repSn, under tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRankChallengeRep")]
    public class CSRankChallengeRep : Utils.msg_base {
        public CSRankChallengeRep() {
        }
        private int _sn;

        /// <summary>
        /// Both values are copied as-is with no presence check, since neither field is optional.
        /// </summary>
        public void UpdateCSRankChallengeRep(CSRankChallengeRep target) {
            sn = target.sn;
            repSn = target.repSn;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        public int getSn() {
            return sn;
        }

        public void setSn(int value) {
            sn = value;
        }

        private int _repSn;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        public int getRepSn() {
            return repSn;
        }

        public void setRepSn(int value) {
            repSn = value;
        }

        public override int _msgid() {
            return 3509;
        }
    }
}

namespace msg {
    /// <summary>
    /// Element type of SCRankChallengeRep's list; it merges its nested DRank the same way
    /// DRankLotteryWeekend does.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRankChallengeRep")]
    public class DRankChallengeRep : Utils.msg_base {
        public DRankChallengeRep() {
        }
        private DRank _dRank;

        /// <summary>
        /// A null target.dRank keeps the current dRank; otherwise the existing object, or a new one
        /// when none exists, is updated through UpdateDRank. star and tmUse are overwritten
        /// unconditionally.
        /// </summary>
        public void UpdateDRankChallengeRep(DRankChallengeRep target) {
            if (target.dRank != null) {
                if (dRank == null) {
                    dRank = new global::msg.DRank();
                }
                dRank.UpdateDRank(target.dRank);
            }
            star = target.star;
            tmUse = target.tmUse;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DRank dRank {
            get { return _dRank; }
            set { _dRank = value; }
        }

        public DRank getDRank() {
            return dRank;
        }

        public void setDRank(DRank value) {
            dRank = value;
        }

        private int _star;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star {
            get { return _star; }
            set { _star = value; }
        }

        public int getStar() {
            return star;
        }

        public void setStar(int value) {
            star = value;
        }

        /// <summary>
        /// tmUse is a long, and the TwosComplement varint carries its full 64-bit range in up to
        /// ten bytes.
        /// </summary>
        private long _tmUse;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"tmUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long tmUse {
            get { return _tmUse; }
            set { _tmUse = value; }
        }

        public long getTmUse() {
            return tmUse;
        }

        public void setTmUse(long value) {
            tmUse = value;
        }
    }
}

namespace msg {
    /// <summary>
    /// Pairs a list of DRankChallengeRep entries at tag 1 with three required self fields at tags 2
    /// to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRankChallengeRep")]
    public class SCRankChallengeRep : Utils.msg_base {
        public SCRankChallengeRep() {
        }
        private readonly global::System.Collections.Generic.List<DRankChallengeRep> _dRankChallengeRep = new global::System.Collections.Generic.List<DRankChallengeRep>();

        /// <summary>
        /// Follows the same rules as SCRankLotteryWeekend's Update: an empty target list keeps the
        /// current entries, a non-empty one replaces them with shared references, and the three
        /// self fields are copied unconditionally.
        /// </summary>
        public void UpdateSCRankChallengeRep(SCRankChallengeRep target) {
            if (target.dRankChallengeRep.Count > 0) {
                dRankChallengeRep.Clear();
                for (int i = 0; i < target.dRankChallengeRep.Count; i++) {
                    dRankChallengeRep.Add(target.dRankChallengeRep[i]);
                }
            }
            rankSelf = target.rankSelf;
            starSelf = target.starSelf;
            tmUseSelf = target.tmUseSelf;
        }

        /// <summary>
        /// Get-only and backed by a readonly field, so the list is always present, possibly empty,
        /// and is filled in place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"dRankChallengeRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DRankChallengeRep> dRankChallengeRep {
            get { return _dRankChallengeRep; }
        }
        private int _rankSelf;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rankSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankSelf {
            get { return _rankSelf; }
            set { _rankSelf = value; }
        }

        public int getRankSelf() {
            return rankSelf;
        }

        public void setRankSelf(int value) {
            rankSelf = value;
        }

        private int _starSelf;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"starSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starSelf {
            get { return _starSelf; }
            set { _starSelf = value; }
        }

        public int getStarSelf() {
            return starSelf;
        }

        public void setStarSelf(int value) {
            starSelf = value;
        }

        private int _tmUseSelf;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"tmUseSelf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tmUseSelf {
            get { return _tmUseSelf; }
            set { _tmUseSelf = value; }
        }

        public int getTmUseSelf() {
            return tmUseSelf;
        }

        public void setTmUseSelf(int value) {
            tmUseSelf = value;
        }

        public override int _msgid() {
            return 3510;
        }
    }
}

namespace msg {
    /// <summary>
    /// Both fields are optional and backed by nullable ints, so a missing value can be told apart
    /// from an explicit 0 through the matching Specified property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DFinishNum")]
    public class DFinishNum : Utils.msg_base {
        public DFinishNum() {
        }
        /// <summary>
        /// null means the field is absent; the repActSn getter hides that by returning 0.
        /// </summary>
        private int? _repActSn;

        /// <summary>
        /// Copies only the fields target marks as specified. For example, if this num is 5 and
        /// target's num is unset, num stays 5; if target specifies num as 0, it becomes 0. An
        /// absent field in target never clears a value here.
        /// </summary>
        public void UpdateDFinishNum(DFinishNum target) {
            if (target.repActSnSpecified) {
                repActSn = target.repActSn;
            }
            if (target.numSpecified) {
                num = target.num;
            }
        }

        /// <summary>
        /// With IsRequired false, protobuf-net consults the presence members below and leaves the
        /// field off the wire while _repActSn is null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            // Absent and 0 both read back as 0, so repActSnSpecified is the only way to tell them
            // apart.
            get { return _repActSn ?? default(int); }
            // Any assignment, even 0, marks the field as present.
            set { _repActSn = value; }
        }

        public int getRepActSn() {
            return repActSn;
        }

        public void setRepActSn(int value) {
            repActSn = value;
        }

        /// <summary>
        /// Hidden from designer property grids by Browsable(false). Setting it to true on an absent
        /// field stores 0, while setting it to true on a present field keeps the value: with
        /// repActSn at 7, true leaves 7, and false sets it to null so the getter returns 0.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool repActSnSpecified {
            get {
                return _repActSn != null;
            }
            set {
                bool shouldExist = value;
                bool exists = _repActSn != null;
                if (shouldExist && !exists) {
                    _repActSn = default(int);
                } else if (!shouldExist && exists) {
                    _repActSn = null;
                }
            }
        }

        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by the member name that follows the
        /// prefix, so renaming repActSn means renaming these two as well.
        /// </summary>
        private bool ShouldSerializerepActSn() {
            return repActSnSpecified;
        }

        /// <summary>
        /// Clears presence, so the field is omitted on the next serialization and reads as 0.
        /// </summary>
        private void ResetrepActSn() {
            repActSnSpecified = false;
        }

        /// <summary>
        /// Nullable backing for num, with the same presence rules as _repActSn.
        /// </summary>
        private int? _num;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num {
            get { return _num ?? default(int); }
            set { _num = value; }
        }

        public int getNum() {
            return num;
        }

        public void setNum(int value) {
            num = value;
        }

        /// <summary>
        /// Setting it to true on an absent num stores 0, false discards the value, and true on a
        /// present num changes nothing.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified {
            get {
                return _num != null;
            }
            set {
                bool shouldExist = value;
                bool exists = _num != null;
                if (shouldExist && !exists) {
                    _num = default(int);
                } else if (!shouldExist && exists) {
                    _num = null;
                }
            }
        }

        /// <summary>
        /// Located by name by protobuf-net to decide whether num is written.
        /// </summary>
        private bool ShouldSerializenum() {
            return numSpecified;
        }

        private void Resetnum() {
            numSpecified = false;
        }
    }
}

namespace msg {
    /// <summary>
    /// Five required fields, which Update always copies, plus one optional monsterType, which is
    /// copied only when present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DRandomRoom")]
    public class DRandomRoom : Utils.msg_base {
        public DRandomRoom() {
        }
        private int _repSn;

        /// <summary>
        /// The five required fields are overwritten unconditionally. monsterType is copied only
        /// when target specifies it, so a target without one leaves this monsterType's value and
        /// presence unchanged.
        /// </summary>
        public void UpdateDRandomRoom(DRandomRoom target) {
            repSn = target.repSn;
            mapSn = target.mapSn;
            posX = target.posX;
            posY = target.posY;
            isOver = target.isOver;
            if (target.monsterTypeSpecified) {
                monsterType = target.monsterType;
            }
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"repSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repSn {
            get { return _repSn; }
            set { _repSn = value; }
        }

        public int getRepSn() {
            return repSn;
        }

        public void setRepSn(int value) {
            repSn = value;
        }

        private int _mapSn;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mapSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapSn {
            get { return _mapSn; }
            set { _mapSn = value; }
        }

        public int getMapSn() {
            return mapSn;
        }

        public void setMapSn(int value) {
            mapSn = value;
        }

        private int _posX;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posX {
            get { return _posX; }
            set { _posX = value; }
        }

        public int getPosX() {
            return posX;
        }

        public void setPosX(int value) {
            posX = value;
        }

        private int _posY;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posY {
            get { return _posY; }
            set { _posY = value; }
        }

        public int getPosY() {
            return posY;
        }

        public void setPosY(int value) {
            posY = value;
        }

        private bool _isOver;

        /// <summary>
        /// A required bool written as a varint 0 or 1; because it is required, false is still
        /// written rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isOver {
            get { return _isOver; }
            set { _isOver = value; }
        }

        public bool getIsOver() {
            return isOver;
        }

        public void setIsOver(bool value) {
            isOver = value;
        }

        /// <summary>
        /// null means monsterType is absent; the property getter maps that to 0.
        /// </summary>
        private int? _monsterType;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"monsterType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterType {
            get { return _monsterType ?? default(int); }
            // Assigning any value, 0 included, makes monsterTypeSpecified true.
            set { _monsterType = value; }
        }

        public int getMonsterType() {
            return monsterType;
        }

        public void setMonsterType(int value) {
            monsterType = value;
        }

        /// <summary>
        /// Setting it to true on an absent monsterType stores 0, false drops the value, and true on
        /// a present monsterType keeps it as it is.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool monsterTypeSpecified {
            get {
                return _monsterType != null;
            }
            set {
                bool shouldExist = value;
                bool exists = _monsterType != null;
                if (shouldExist && !exists) {
                    _monsterType = default(int);
                } else if (!shouldExist && exists) {
                    _monsterType = null;
                }
            }
        }

        /// <summary>
        /// Looked up by name by protobuf-net, so it must keep the exact member name after the
        /// ShouldSerialize prefix.
        /// </summary>
        private bool ShouldSerializemonsterType() {
            return monsterTypeSpecified;
        }

        /// <summary>
        /// Clears monsterType's presence, after which it reads as 0 and is left off the wire.
        /// </summary>
        private void ResetmonsterType() {
            monsterTypeSpecified = false;
        }
    }
}
