/*
 * Defines fourteen protobuf-net message classes, each deriving from Utils.msg_base and reporting a
 * fixed id through _msgid. Scalar and string fields live in nullable backing fields, where null
 * means "not present". Public properties and get/set methods read these fields with a fallback
 * value. The paired Specified, ShouldSerialize and Reset members expose that presence to the
 * serializer. Each Update method merges another instance into this one: it overwrites only the
 * fields the source has set, and replaces a list only when the source list is non-empty.
 */
#pragma warning disable 1591, 0612, 3021

namespace msg
{

  /// <summary>
  /// Has no fields, so serializing it writes an empty body and only the id from _msgid tells it
  /// apart from other messages; CSHumanProp below is built the same way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDailyActBuy")]
  public class CSDailyActBuy : Utils.msg_base
  {
    public CSDailyActBuy() {}

    /// <summary>
    /// There are no fields to merge, so the body is empty and calling it changes nothing, whatever
    /// target holds.
    /// </summary>
    public void UpdateCSDailyActBuy(CSDailyActBuy target)
    {
    }
  
    /// <summary>
    /// Returns this class's fixed message id; the fourteen classes in this file each return a
    /// different number, from 1131 up to 1146.
    /// </summary>
    public override int _msgid()
    {
      return 1131;
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDailyActBuy")]
  public class SCDailyActBuy : Utils.msg_base
  {
    /// <summary>
    /// Null means the field was never set or was cleared; the getter maps null to 0, so presence is
    /// tracked by this field being non-null rather than by its value.
    /// </summary>
    private int? _goldCost;

    private int? _actGain;

    private int? _numBuyed;

    public SCDailyActBuy() {}

    /// <summary>
    /// Merges target into this instance field by field: a field is copied only when target has it
    /// set, so unset fields in target leave the values here untouched. For example, if this holds
    /// goldCost 10 and target has only numBuyed 2, the result is goldCost 10 and numBuyed 2. A null
    /// target throws NullReferenceException at the first Specified check.
    /// </summary>
    public void UpdateSCDailyActBuy(SCDailyActBuy target)
    {
      if (target.goldCostSpecified)
      {
        this._goldCost = target.goldCost;
      }
      if (target.actGainSpecified)
      {
        this._actGain = target.actGain;
      }
      if (target.numBuyedSpecified)
      {
        this._numBuyed = target.numBuyed;
      }
    }
    /// <summary>
    /// Tag 1 with TwosComplement writes the int as a plain varint, so a negative value takes ten
    /// bytes on the wire. Assigning 0 still stores 0, which makes goldCostSpecified true and causes
    /// 0 to be written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldCost
    {
      get { return this._goldCost ?? default(int); }
      set { this._goldCost = value; }
    }
    /// <summary>
    /// Gives the same result as the goldCost getter: 0 when the field has never been set or has
    /// been cleared.
    /// </summary>
    public int getGoldCost()
    {
      return this._goldCost ?? default(int);
    }

    public void setGoldCost(int value)
    {
      this._goldCost = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool goldCostSpecified
    {
      get { return this._goldCost != null; }
      // Acts only when the requested state differs from the current one, which is exactly when
      // value == (field == null). Setting true on a null field stores the getter's fallback 0.
      // Setting false on a set field nulls it. Setting true on a field already holding 7 leaves 7.
      set { if (value == (this._goldCost == null)) this._goldCost = value ? this.goldCost : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerializegoldCost to decide whether to write the member, so only
    /// set fields reach the wire; ResetgoldCost clears the field through the Specified setter.
    /// </summary>
    private bool ShouldSerializegoldCost() { return goldCostSpecified; }
    private void ResetgoldCost() { goldCostSpecified = false; }

    /// <summary>
    /// Tag 2 follows the same nullable pattern as goldCost: null reads as 0, and any assignment,
    /// including 0, marks the field present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actGain
    {
      get { return this._actGain ?? default(int); }
      set { this._actGain = value; }
    }
    public int getActGain()
    {
      return this._actGain ?? default(int);
    }

    public void setActGain(int value)
    {
      this._actGain = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool actGainSpecified
    {
      get { return this._actGain != null; }
      set { if (value == (this._actGain == null)) this._actGain = value ? this.actGain : (int?)null; }
    }
    private bool ShouldSerializeactGain() { return actGainSpecified; }
    private void ResetactGain() { actGainSpecified = false; }

    /// <summary>
    /// Tag 3 uses the same pattern; a merge from a message without numBuyed keeps the count already
    /// held here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"numBuyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int numBuyed
    {
      get { return this._numBuyed ?? default(int); }
      set { this._numBuyed = value; }
    }
    public int getNumBuyed()
    {
      return this._numBuyed ?? default(int);
    }

    public void setNumBuyed(int value)
    {
      this._numBuyed = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool numBuyedSpecified
    {
      get { return this._numBuyed != null; }
      set { if (value == (this._numBuyed == null)) this._numBuyed = value ? this.numBuyed : (int?)null; }
    }
    private bool ShouldSerializenumBuyed() { return numBuyedSpecified; }
    private void ResetnumBuyed() { numBuyedSpecified = false; }

    /// <summary>
    /// Id 1132 sits next to 1131 of CSDailyActBuy above.
    /// </summary>
    public override int _msgid()
    {
      return 1132;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDailyCoinBuy")]
  public class CSDailyCoinBuy : Utils.msg_base
  {
    /// <summary>
    /// Null until set; num reads 0 in that case, so a sent 0 and a missing value differ only
    /// through numSpecified.
    /// </summary>
    private int? _num;

    public CSDailyCoinBuy() {}

    /// <summary>
    /// Copies num only when target has it set; otherwise this instance keeps its own value,
    /// including its own unset state.
    /// </summary>
    public void UpdateCSDailyCoinBuy(CSDailyCoinBuy target)
    {
      if (target.numSpecified)
      {
        this._num = target.num;
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return this._num ?? default(int); }
      set { this._num = value; }
    }
    public int getNum()
    {
      return this._num ?? default(int);
    }

    public void setNum(int value)
    {
      this._num = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified
    {
      get { return this._num != null; }
      // Setting numSpecified = true with no prior value stores 0 and marks it present, so 0 will
      // then be serialized.
      set { if (value == (this._num == null)) this._num = value ? this.num : (int?)null; }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    public override int _msgid()
    {
      return 1133;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDailyCoinBuy")]
  public class SCDailyCoinBuy : Utils.msg_base
  {
    private int? _goldCost;

    private int? _coinGain;

    private int? _numBuyed;

    public SCDailyCoinBuy() {}

    /// <summary>
    /// Uses the same per-field merge as SCDailyActBuy, with coinGain in place of actGain at tag 2;
    /// each of the three fields is copied only when target has it set.
    /// </summary>
    public void UpdateSCDailyCoinBuy(SCDailyCoinBuy target)
    {
      if (target.goldCostSpecified)
      {
        this._goldCost = target.goldCost;
      }
      if (target.coinGainSpecified)
      {
        this._coinGain = target.coinGain;
      }
      if (target.numBuyedSpecified)
      {
        this._numBuyed = target.numBuyed;
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldCost
    {
      get { return this._goldCost ?? default(int); }
      set { this._goldCost = value; }
    }
    public int getGoldCost()
    {
      return this._goldCost ?? default(int);
    }

    public void setGoldCost(int value)
    {
      this._goldCost = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool goldCostSpecified
    {
      get { return this._goldCost != null; }
      set { if (value == (this._goldCost == null)) this._goldCost = value ? this.goldCost : (int?)null; }
    }
    private bool ShouldSerializegoldCost() { return goldCostSpecified; }
    private void ResetgoldCost() { goldCostSpecified = false; }

    /// <summary>
    /// Tag 2 is read back as 0 when absent; check coinGainSpecified to tell an absent value from a
    /// real 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coinGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int coinGain
    {
      get { return this._coinGain ?? default(int); }
      set { this._coinGain = value; }
    }
    public int getCoinGain()
    {
      return this._coinGain ?? default(int);
    }

    public void setCoinGain(int value)
    {
      this._coinGain = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool coinGainSpecified
    {
      get { return this._coinGain != null; }
      set { if (value == (this._coinGain == null)) this._coinGain = value ? this.coinGain : (int?)null; }
    }
    private bool ShouldSerializecoinGain() { return coinGainSpecified; }
    private void ResetcoinGain() { coinGainSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"numBuyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int numBuyed
    {
      get { return this._numBuyed ?? default(int); }
      set { this._numBuyed = value; }
    }
    public int getNumBuyed()
    {
      return this._numBuyed ?? default(int);
    }

    public void setNumBuyed(int value)
    {
      this._numBuyed = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool numBuyedSpecified
    {
      get { return this._numBuyed != null; }
      set { if (value == (this._numBuyed == null)) this._numBuyed = value ? this.numBuyed : (int?)null; }
    }
    private bool ShouldSerializenumBuyed() { return numBuyedSpecified; }
    private void ResetnumBuyed() { numBuyedSpecified = false; }

    public override int _msgid()
    {
      return 1134;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSModUnlockView")]
  public class CSModUnlockView : Utils.msg_base
  {
    /// <summary>
    /// Null means no mod was sent. The getters fall back to EMod.ModEquip, so an absent field and
    /// an explicit ModEquip read the same, and only modSpecified tells them apart.
    /// </summary>
    private EMod? _mod;

    public CSModUnlockView() {}

    public void UpdateCSModUnlockView(CSModUnlockView target)
    {
      if (target.modSpecified)
      {
        this._mod = target.mod;
      }
    }
    /// <summary>
    /// An enum with TwosComplement is written as its underlying integer value in varint form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EMod mod
    {
      get { return this._mod ?? EMod.ModEquip; }
      set { this._mod = value; }
    }
    public EMod getMod()
    {
      return this._mod ?? EMod.ModEquip;
    }

    public void setMod(EMod value)
    {
      this._mod = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool modSpecified
    {
      get { return this._mod != null; }
      // Setting modSpecified = true on an unset field stores EMod.ModEquip, the getter's fallback,
      // and marks the field as present.
      set { if (value == (this._mod == null)) this._mod = value ? this.mod : (EMod?)null; }
    }
    private bool ShouldSerializemod() { return modSpecified; }
    private void Resetmod() { modSpecified = false; }

    public override int _msgid()
    {
      return 1135;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCModUnlockView")]
  public class SCModUnlockView : Utils.msg_base
  {
    private EMod? _mod;

    /// <summary>
    /// Readonly and created with the object, so the list is never null. The property exposes it
    /// without a setter, and protobuf-net fills it by adding items to this same list during
    /// deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DProduce> _produceList = new global::System.Collections.Generic.List<DProduce>();

    public SCModUnlockView() {}

    /// <summary>
    /// Lists merge differently from scalars. A non-empty target list replaces this list's contents
    /// wholesale, while an empty target list leaves the current items, so Update cannot clear
    /// produceList. Target must be a different instance: passing this one clears the shared list
    /// before the loop reads it, leaving it empty.
    /// </summary>
    public void UpdateSCModUnlockView(SCModUnlockView target)
    {
      if (target.modSpecified)
      {
        this._mod = target.mod;
      }
      if (target.produceList.Count > 0)
      {
        this._produceList.Clear();
        // Copies element by element in target's order, so this list ends with exactly target's
        // count; for example, 3 items in target replace 5 here and leave 3.
        for(int i = 0; i < target.produceList.Count; i++)
        {
          this._produceList.Add(target.produceList[i]);
        }
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EMod mod
    {
      get { return this._mod ?? EMod.ModEquip; }
      set { this._mod = value; }
    }
    public EMod getMod()
    {
      return this._mod ?? EMod.ModEquip;
    }

    public void setMod(EMod value)
    {
      this._mod = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool modSpecified
    {
      get { return this._mod != null; }
      set { if (value == (this._mod == null)) this._mod = value ? this.mod : (EMod?)null; }
    }
    private bool ShouldSerializemod() { return modSpecified; }
    private void Resetmod() { modSpecified = false; }

    /// <summary>
    /// Repeated field at tag 2 with no Specified pair; an empty list writes no elements, so absence
    /// and emptiness look the same on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"produceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DProduce> produceList
    {
      get { return _produceList; }
    }

    public override int _msgid()
    {
      return 1136;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCModRed")]
  public class SCModRed : Utils.msg_base
  {
    private EMod? _mod;

    /// <summary>
    /// Nullable so that an explicit false can be told apart from an absent flag: hasRed reads false
    /// in both cases, and hasRedSpecified is true only when a value was set.
    /// </summary>
    private bool? _hasRed;

    private readonly global::System.Collections.Generic.List<int> _args = new global::System.Collections.Generic.List<int>();

    public SCModRed() {}

    /// <summary>
    /// mod and hasRed merge only when target has them set, and args is replaced only when
    /// target.args has entries. For example, with args [1,2,3] here and a target with args [] and
    /// hasRed true, args stays [1,2,3] and hasRed becomes true.
    /// </summary>
    public void UpdateSCModRed(SCModRed target)
    {
      if (target.modSpecified)
      {
        this._mod = target.mod;
      }
      if (target.hasRedSpecified)
      {
        this._hasRed = target.hasRed;
      }
      if (target.args.Count > 0)
      {
        this._args.Clear();
        for(int i = 0; i < target.args.Count; i++)
        {
          // args holds ints, so each value is copied, and later edits to target.args do not change
          // this list.
          this._args.Add(target.args[i]);
        }
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EMod mod
    {
      get { return this._mod ?? EMod.ModEquip; }
      set { this._mod = value; }
    }
    public EMod getMod()
    {
      return this._mod ?? EMod.ModEquip;
    }

    public void setMod(EMod value)
    {
      this._mod = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool modSpecified
    {
      get { return this._mod != null; }
      set { if (value == (this._mod == null)) this._mod = value ? this.mod : (EMod?)null; }
    }
    private bool ShouldSerializemod() { return modSpecified; }
    private void Resetmod() { modSpecified = false; }

    /// <summary>
    /// A bool with the Default format is written as a 0 or 1 varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasRed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasRed
    {
      get { return this._hasRed ?? default(bool); }
      set { this._hasRed = value; }
    }
    public bool getHasRed()
    {
      return this._hasRed ?? default(bool);
    }

    public void setHasRed(bool value)
    {
      this._hasRed = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool hasRedSpecified
    {
      get { return this._hasRed != null; }
      // Setting hasRedSpecified = true on an unset flag stores false and marks it present, so
      // false will be serialized.
      set { if (value == (this._hasRed == null)) this._hasRed = value ? this.hasRed : (bool?)null; }
    }
    private bool ShouldSerializehasRed() { return hasRedSpecified; }
    private void ResethasRed() { hasRedSpecified = false; }

    /// <summary>
    /// Repeated ints at tag 3 without IsPacked, so each element is written with its own tag as a
    /// separate varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> args
    {
      get { return _args; }
    }

    public override int _msgid()
    {
      return 1138;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHumanProp")]
  public class CSHumanProp : Utils.msg_base
  {
    public CSHumanProp() {}

    /// <summary>
    /// CSHumanProp has no fields, so there is nothing to merge and this does nothing.
    /// </summary>
    public void UpdateCSHumanProp(CSHumanProp target)
    {
    }
  
    public override int _msgid()
    {
      return 1139;
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCHumanPropChange")]
  public class SCHumanPropChange : Utils.msg_base
  {
    /// <summary>
    /// The five lists are independent repeated fields at tags 1 to 5, each readonly and created
    /// with the object, so none is ever null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DPropValue> _equipProp = new global::System.Collections.Generic.List<DPropValue>();

    private readonly global::System.Collections.Generic.List<DPropValue> _levelProp = new global::System.Collections.Generic.List<DPropValue>();

    private readonly global::System.Collections.Generic.List<DPropValue> _weaponProp = new global::System.Collections.Generic.List<DPropValue>();

    private readonly global::System.Collections.Generic.List<DPropValue> _horseProp = new global::System.Collections.Generic.List<DPropValue>();

    private readonly global::System.Collections.Generic.List<DPropValue> _cloakProp = new global::System.Collections.Generic.List<DPropValue>();

    public SCHumanPropChange() {}

    /// <summary>
    /// Each of the five lists follows its own replace-if-non-empty rule. A target carrying only
    /// weaponProp items replaces weaponProp and leaves the other four lists exactly as they were.
    /// An empty list in target never clears the matching list here.
    /// </summary>
    public void UpdateSCHumanPropChange(SCHumanPropChange target)
    {
      if (target.equipProp.Count > 0)
      {
        this._equipProp.Clear();
        for(int i = 0; i < target.equipProp.Count; i++)
        {
          this._equipProp.Add(target.equipProp[i]);
        }
      }
      if (target.levelProp.Count > 0)
      {
        this._levelProp.Clear();
        for(int i = 0; i < target.levelProp.Count; i++)
        {
          this._levelProp.Add(target.levelProp[i]);
        }
      }
      if (target.weaponProp.Count > 0)
      {
        this._weaponProp.Clear();
        for(int i = 0; i < target.weaponProp.Count; i++)
        {
          this._weaponProp.Add(target.weaponProp[i]);
        }
      }
      if (target.horseProp.Count > 0)
      {
        this._horseProp.Clear();
        for(int i = 0; i < target.horseProp.Count; i++)
        {
          this._horseProp.Add(target.horseProp[i]);
        }
      }
      if (target.cloakProp.Count > 0)
      {
        this._cloakProp.Clear();
        for(int i = 0; i < target.cloakProp.Count; i++)
        {
          this._cloakProp.Add(target.cloakProp[i]);
        }
      }
    }
    /// <summary>
    /// Exposed without a setter; callers and the deserializer change its contents through the
    /// returned list itself.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"equipProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DPropValue> equipProp
    {
      get { return _equipProp; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"levelProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DPropValue> levelProp
    {
      get { return _levelProp; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"weaponProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DPropValue> weaponProp
    {
      get { return _weaponProp; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"horseProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DPropValue> horseProp
    {
      get { return _horseProp; }
    }

    [global::ProtoBuf.ProtoMember(5, Name=@"cloakProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DPropValue> cloakProp
    {
      get { return _cloakProp; }
    }

    public override int _msgid()
    {
      return 1140;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWeaponDeploy")]
  public class CSWeaponDeploy : Utils.msg_base
  {
    /// <summary>
    /// The request's payload is a single DDeploy list at tag 1, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DDeploy> _info = new global::System.Collections.Generic.List<DDeploy>();

    public CSWeaponDeploy() {}

    /// <summary>
    /// Same replace-if-non-empty rule: target.info with entries replaces every entry here, and an
    /// empty target.info keeps the existing entries.
    /// </summary>
    public void UpdateCSWeaponDeploy(CSWeaponDeploy target)
    {
      if (target.info.Count > 0)
      {
        this._info.Clear();
        for(int i = 0; i < target.info.Count; i++)
        {
          this._info.Add(target.info[i]);
        }
      }
    }
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DDeploy> info
    {
      get { return _info; }
    }

    public override int _msgid()
    {
      return 1141;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWeaponDeploy")]
  public class SCWeaponDeploy : Utils.msg_base
  {
    private readonly global::System.Collections.Generic.List<DDeploy> _info = new global::System.Collections.Generic.List<DDeploy>();

    public SCWeaponDeploy() {}

    /// <summary>
    /// Merges the same way as CSWeaponDeploy. Both classes hold a DDeploy list at tag 1 and differ
    /// only in the id they return.
    /// </summary>
    public void UpdateSCWeaponDeploy(SCWeaponDeploy target)
    {
      if (target.info.Count > 0)
      {
        this._info.Clear();
        for(int i = 0; i < target.info.Count; i++)
        {
          this._info.Add(target.info[i]);
        }
      }
    }
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DDeploy> info
    {
      get { return _info; }
    }

    public override int _msgid()
    {
      return 1142;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSOpenWeaponDeploy")]
  public class CSOpenWeaponDeploy : Utils.msg_base
  {
    /// <summary>
    /// Null until set; deployNum reads 0 when it is absent.
    /// </summary>
    private int? _deployNum;

    public CSOpenWeaponDeploy() {}

    /// <summary>
    /// Copies deployNum only when target has it set.
    /// </summary>
    public void UpdateCSOpenWeaponDeploy(CSOpenWeaponDeploy target)
    {
      if (target.deployNumSpecified)
      {
        this._deployNum = target.deployNum;
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"deployNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deployNum
    {
      get { return this._deployNum ?? default(int); }
      set { this._deployNum = value; }
    }
    public int getDeployNum()
    {
      return this._deployNum ?? default(int);
    }

    public void setDeployNum(int value)
    {
      this._deployNum = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool deployNumSpecified
    {
      get { return this._deployNum != null; }
      // Setting deployNumSpecified = true on an unset field stores 0; setting it false clears any
      // stored count.
      set { if (value == (this._deployNum == null)) this._deployNum = value ? this.deployNum : (int?)null; }
    }
    private bool ShouldSerializedeployNum() { return deployNumSpecified; }
    private void ResetdeployNum() { deployNumSpecified = false; }

    public override int _msgid()
    {
      return 1143;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCOpenWeaponDeploy")]
  public class SCOpenWeaponDeploy : Utils.msg_base
  {
    /// <summary>
    /// Mirrors the field of CSOpenWeaponDeploy with the same tag and encoding, so both carry
    /// deployNum identically on the wire.
    /// </summary>
    private int? _deployNum;

    public SCOpenWeaponDeploy() {}

    /// <summary>
    /// Copies deployNum only when target has it set; otherwise the current value, or its absence,
    /// is kept.
    /// </summary>
    public void UpdateSCOpenWeaponDeploy(SCOpenWeaponDeploy target)
    {
      if (target.deployNumSpecified)
      {
        this._deployNum = target.deployNum;
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"deployNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deployNum
    {
      get { return this._deployNum ?? default(int); }
      set { this._deployNum = value; }
    }
    public int getDeployNum()
    {
      return this._deployNum ?? default(int);
    }

    public void setDeployNum(int value)
    {
      this._deployNum = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool deployNumSpecified
    {
      get { return this._deployNum != null; }
      set { if (value == (this._deployNum == null)) this._deployNum = value ? this.deployNum : (int?)null; }
    }
    private bool ShouldSerializedeployNum() { return deployNumSpecified; }
    private void ResetdeployNum() { deployNumSpecified = false; }

    public override int _msgid()
    {
      return 1144;
    }

  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDeployInfo")]
  public class SCDeployInfo : Utils.msg_base
  {
    /// <summary>
    /// Strings use null for absent. The getter returns string.Empty instead, so an empty string
    /// that was sent and a string that was never sent read the same, and only policySpecified
    /// separates them.
    /// </summary>
    private string _policy;

    private string _clause;

    private string _guide;

    public SCDeployInfo() {}

    /// <summary>
    /// Copies each string that target has non-null. A target string set to "" still counts as set
    /// and overwrites the value here, while a null one leaves it alone.
    /// </summary>
    public void UpdateSCDeployInfo(SCDeployInfo target)
    {
      if (target.policySpecified)
      {
        this._policy = target.policy;
      }
      if (target.clauseSpecified)
      {
        this._clause = target.clause;
      }
      if (target.guideSpecified)
      {
        this._guide = target.guide;
      }
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"policy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string policy
    {
      get { return this._policy ?? string.Empty; }
      // Assigning null clears the field and makes policySpecified false, so this setter can also
      // remove the value. For example, policy = "" is marked present and written as an empty
      // string, while policy = null is not written at all.
      set { this._policy = value; }
    }
    public string getPolicy()
    {
      return this._policy ?? string.Empty;
    }

    public void setPolicy(string value)
    {
      this._policy = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool policySpecified
    {
      get { return this._policy != null; }
      // Setting policySpecified = true on an unset field stores string.Empty, the getter's
      // fallback, which then serializes as an empty string.
      set { if (value == (this._policy == null)) this._policy = value ? this.policy : (string)null; }
    }
    private bool ShouldSerializepolicy() { return policySpecified; }
    private void Resetpolicy() { policySpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clause", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string clause
    {
      get { return this._clause ?? string.Empty; }
      // As with policy, assigning null here drops clause from the next serialization.
      set { this._clause = value; }
    }
    public string getClause()
    {
      return this._clause ?? string.Empty;
    }

    public void setClause(string value)
    {
      this._clause = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool clauseSpecified
    {
      get { return this._clause != null; }
      set { if (value == (this._clause == null)) this._clause = value ? this.clause : (string)null; }
    }
    private bool ShouldSerializeclause() { return clauseSpecified; }
    private void Resetclause() { clauseSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guide
    {
      get { return this._guide ?? string.Empty; }
      set { this._guide = value; }
    }
    public string getGuide()
    {
      return this._guide ?? string.Empty;
    }

    public void setGuide(string value)
    {
      this._guide = value;
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool guideSpecified
    {
      get { return this._guide != null; }
      // The same presence switch as policySpecified: false nulls guide, and true on a null guide
      // stores string.Empty.
      set { if (value == (this._guide == null)) this._guide = value ? this.guide : (string)null; }
    }
    private bool ShouldSerializeguide() { return guideSpecified; }
    private void Resetguide() { guideSpecified = false; }

    public override int _msgid()
    {
      // Id 1146 is the highest of the ids returned in this file.
      return 1146;
    }

  }
  
}

#pragma warning restore 1591, 0612, 3021
