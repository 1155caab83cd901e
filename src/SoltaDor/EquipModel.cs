/*
 * Keeps the player's equipment in two maps, bag items keyed by item id and worn items keyed by
 * equip part, and ranks and advises on bag items by comparing them with what is worn. AddEquipItem
 * and RemoveBagEquip update the maps and only raise change flags, and DistpatchEvent later turns
 * those flags into broadcasts, so several edits produce one notice. The bagEquips sort and
 * GetEquipTips both read the worn item in the same part, and GetDegree, GetCfgRefine, ConfItem and
 * ConfEquipIntensify supply the scores they compare.
 */
using msg;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SoltaDor
{
  public class EquipModel : BaseModel
  {
    private Dictionary<string, DItem> m_mapBagEquips = new Dictionary<string, DItem>();
    private Dictionary<int, DItem> m_mapBodyEquips = new Dictionary<int, DItem>();
    /// <summary>
    /// Display rank for each equip part, indexed by equipPart - 1, where a lower rank sorts first;
    /// for example part 3 has rank 1, so it comes before part 1, which has rank 4.
    /// </summary>
    private int[] m_equipPartSort = new int[10]{ 4, 8, 1, 7, 2, 6, 5, 10, 3, 9 };
    private bool m_bagEquipsHasChange;
    private bool m_bodyEquipsHasChange;
    public static EquipModel Instance;

    public override void Init()
    {
      base.Init();
      // Instance stays null until Init has run.
      EquipModel.Instance = this;
    }

    public override void DeInit()
    {
      base.DeInit();
    }

    public int BagCount
    {
      get
      {
        return this.m_mapBagEquips.Count;
      }
    }

    public List<DItem> bagEquips
    {
      get
      {
        List<DItem> list = Enumerable.ToList<DItem>(m_mapBagEquips.Values);
        // Order: quality high to low, then part by rank, then for the same part compare against
        // the worn item's first basic value. If there is no worn item, or either item beats it,
        // the higher basic value comes first. Otherwise the basic value is skipped. Ties then fall
        // to the highest plus prop, then lvNeed, then itemSn, each high to low. E.g. with a worn
        // item at 50, items at 40 and 45 skip basic value and are ranked by plus props.
        list.Sort((a, b) =>
        {
          ConfItem itemById1 = ConfItem.Get(a.itemSn);
          ConfItem itemById2 = ConfItem.Get(b.itemSn);
          if (itemById1.quality == itemById2.quality)
          {
            if (itemById1.equipPart == itemById2.equipPart)
            {
              DItem bodyEquip = this.GetBodyEquip(itemById1.equipPart);
              int atk1 = a.dEquip.basicProp[0].value;
              int atk2 = b.dEquip.basicProp[0].value;
              int num = 0;
              if (bodyEquip != null)
                num = bodyEquip.dEquip.basicProp[0].value;
              if (bodyEquip == null || atk1 > num || atk2 > num)
              {
                if (atk1 != atk2)
                  return atk2 - atk1;
                int maxProp1 = EquipModel.GetMaxProp(a);
                int maxProp2 = EquipModel.GetMaxProp(b);
                if (maxProp1 != maxProp2)
                  return maxProp2 - maxProp1;
                return itemById1.lvNeed != itemById2.lvNeed ? itemById2.lvNeed - itemById1.lvNeed : b.itemSn - a.itemSn;
              }
              int maxProp3 = EquipModel.GetMaxProp(a);
              int maxProp4 = EquipModel.GetMaxProp(b);
              if (maxProp3 != maxProp4)
                return maxProp4 - maxProp3;
              return itemById1.lvNeed != itemById2.lvNeed ? itemById2.lvNeed - itemById1.lvNeed : b.itemSn - a.itemSn;
            }
            return this.m_equipPartSort[itemById1.equipPart - 1] - this.m_equipPartSort[itemById2.equipPart - 1];
          }
          return itemById2.quality - itemById1.quality;
        });
        return list;
      }
    }

    public static int GetMaxProp(DItem item)
    {
      // Starts at 0, so an item with no plus props, or only negative ones, returns 0.
      int num1 = 0;
      for (int index = 0; index < item.dEquip.plusPropList.Count; ++index)
      {
        if (num1 < item.dEquip.plusPropList[index].value)
          num1 = item.dEquip.plusPropList[index].value;
      }
      return num1;
    }

    public static int GetMinProp(DItem item)
    {
      // Starts at int.MaxValue, so an item with no plus props returns int.MaxValue.
      int num1 = int.MaxValue;
      for (int index = 0; index < item.dEquip.plusPropList.Count; ++index)
      {
        if (num1 > item.dEquip.plusPropList[index].value)
          num1 = item.dEquip.plusPropList[index].value;
      }
      return num1;
    }

    public List<DItem> bodyEquips
    {
      get
      {
        return Enumerable.ToList<DItem>(m_mapBodyEquips.Values);
      }
    }

    public DItem GetBagEquip(string itemId)
    {
      DItem ditem = null;
      this.m_mapBagEquips.TryGetValue(itemId, out ditem);
      return ditem;
    }

    public DItem GetBodyEquip(int equipPart)
    {
      DItem ditem = null;
      this.m_mapBodyEquips.TryGetValue(equipPart, out ditem);
      return ditem;
    }

    public DItem GetBodyEquip(string itemId)
    {
      // Builds a fresh list and scans it linearly, because the body map is keyed by part, not by
      // item id.
      List<DItem> bodyEquips = this.bodyEquips;
      for (int index = 0; index < bodyEquips.Count; ++index)
      {
        if (itemId == bodyEquips[index].itemId)
          return bodyEquips[index];
      }
      return null;
    }

    public override void Reset()
    {
      base.Reset();
      this.m_mapBagEquips.Clear();
      this.m_mapBodyEquips.Clear();
    }

    public void DistpatchEvent()
    {
      if (this.m_bagEquipsHasChange)
        Messenger.Broadcast(1600);
      if (this.m_bodyEquipsHasChange)
        Messenger.Broadcast(1601);
      // Both flags are cleared whether or not a broadcast happened, so the next call only fires
      // for changes made after this one.
      this.m_bagEquipsHasChange = false;
      this.m_bodyEquipsHasChange = false;
    }

    public void AddEquipItem(DItem item)
    {
      if (item.dEquip.container == EContainer.Bag)
      {
        // A duplicate item id overwrites the earlier entry.
        this.m_mapBagEquips[item.itemId] = item;
        this.m_bagEquipsHasChange = true;
      }
      else
      {
        ConfItem conf = ConfItem.Get(item.itemSn);
        if (conf != null)
          this.m_mapBodyEquips[conf.equipPart] = item;
        this.m_bodyEquipsHasChange = true;
      }
    }

    public void RemoveBagEquip(string itemId)
    {
      this.m_mapBagEquips.Remove(itemId);
      this.m_bagEquipsHasChange = true;
    }

    public string GetEquipTips(DItem item)
    {
      string str = string.Empty;
      ConfItem itemById = ConfItem.Get(item.itemSn);
      // Returns an empty tip when the player's level is below the item's lvNeed.
      if (itemById.lvNeed > PlayerModel.Instance.humanInfo.level)
        return str;
      DItem bodyEquip = this.GetBodyEquip(itemById.equipPart);
      if (bodyEquip == null)
        str = EquipConst.EquipTipsEquipage;
      else if (bodyEquip.dEquip.basicProp[0].value < item.dEquip.basicProp[0].value)
      {
        if (bodyEquip.dEquip.intensifyLv < item.dEquip.intensifyLv)
          str = EquipConst.EquipTipsEquipage;
        else if (bodyEquip.dEquip.intensifyLv > item.dEquip.intensifyLv)
          str = EquipConst.EquipTipsTrans;
        else if (bodyEquip.dEquip.plusPropList.Count < item.dEquip.plusPropList.Count)
          str = EquipConst.EquipTipsEquipage;
        else if (bodyEquip.dEquip.plusPropList.Count > item.dEquip.plusPropList.Count)
        {
          str = EquipConst.EquipTipsTrans;
        }
        else
        {
          int degree1 = EquipModel.GetDegree(bodyEquip);
          int degree2 = EquipModel.GetDegree(item);
          if (degree1 < degree2)
            str = EquipConst.EquipTipsEquipage;
          else if (degree1 > degree2)
            str = EquipConst.EquipTipsTrans;
          else
            str = EquipConst.EquipTipsEquipage;
        }
      }
      else if (bodyEquip.dEquip.basicProp[0].value == item.dEquip.basicProp[0].value)
      {
        if (bodyEquip.dEquip.intensifyLv < item.dEquip.intensifyLv)
          str = EquipConst.EquipTipsEquipage;
        else if (bodyEquip.dEquip.intensifyLv == item.dEquip.intensifyLv)
        {
          if (bodyEquip.dEquip.plusPropList.Count < item.dEquip.plusPropList.Count)
            str = EquipConst.EquipTipsEquipage;
          else if (bodyEquip.dEquip.plusPropList.Count == item.dEquip.plusPropList.Count)
          {
            int degree1 = EquipModel.GetDegree(bodyEquip);
            int degree2 = EquipModel.GetDegree(item);
            if (degree1 < degree2)
              str = EquipConst.EquipTipsEquipage;
          }
        }
      }
      // For unlocked items with no tip yet, a worn item in the same part whose next intensify
      // level accepts this item's quality and lvNeed yields the strengthen tip.
      if (!item.dEquip.isLock && str == string.Empty)
      {
        List<DItem> bodyEquips = this.bodyEquips;
        for (int index = 0; index < bodyEquips.Count; ++index)
        {
          DItem dItem = bodyEquips[index];
          ConfItem itemById1 = ConfItem.Get(dItem.itemSn);
          ConfEquipIntensify itemById2 = ConfEquipIntensify.Get(dItem.dEquip.intensifyLv + 1);
          if (itemById.equipPart == itemById1.equipPart && itemById2 != null && itemById.quality >= itemById2.costQuality && itemById.lvNeed >= itemById2.costEquipLevel)
          {
            str = EquipConst.EquipTipsStrengthen;
            break;
          }
        }
        if (str == string.Empty)
        {
          int maxProp = EquipModel.GetMaxProp(item);
          // Suggests a prop change when the worn item's weakest plus prop is below this item's
          // strongest.
          if (EquipModel.GetMinProp(bodyEquip) < maxProp)
            str = EquipConst.EquipTipsChangeProp;
        }
      }
      // A locked item keeps only the equip tip, and every other tip is cleared.
      if (item.dEquip.isLock && str != EquipConst.EquipTipsEquipage)
        str = string.Empty;
      return str;
    }

    public static ConfEquipRefine GetCfgRefine(int lv)
    {
      int level = PlayerModel.Instance.humanInfo.level;
      List<ConfEquipRefine> array = ConfEquipRefine.array;
      for (int index = 0; index < array.Count; ++index)
      {
        ConfEquipRefine confEquipRefine = array[index];
        // The argument is matched against sn, while the player's own level must fall within
        // minLevel..maxLevel inclusive. With no match the error is logged and null is returned.
        if (confEquipRefine.sn == lv && level <= confEquipRefine.maxLevel && level >= confEquipRefine.minLevel)
          return confEquipRefine;
      }
      GameLog.ElviVo.Error("找不到装备洗炼表 sn:{0} lv :{1}", lv, level);
      return null;
    }

    public static int GetDegree(DItem item)
    {
      ConfItem itemById = ConfItem.Get(item.itemSn);
      ConfEquipRefine cfgRefine = EquipModel.GetCfgRefine(itemById.lvNeed);
      float num = 0.0f;
      if (cfgRefine != null)
      {
        // The degree column is picked by the type of the first basic prop, and defDegree is used
        // for any type other than HpMax and Atk.
        switch (item.dEquip.basicProp[0].type)
        {
          case EProp.HpMax:
            num = cfgRefine.hpDegree;
            break;
          case EProp.Atk:
            num = cfgRefine.atkDegree;
            break;
          default:
            num = cfgRefine.defDegree;
            break;
        }
      }
      // Worked example: degree 150 gives 1.5. Basic 100 plus intensify 2 plus plus props 10 and 5
      // gives 117, and 117 × 1.5 = 175.5 rounds up to 176. Without a config row the result is 0.
      float num1 = num / 100f;
      int a1 = item.dEquip.basicProp[0].value + item.dEquip.intensifyLv;
      for (int index = 0; index < item.dEquip.plusPropList.Count; ++index)
        a1 += item.dEquip.plusPropList[index].value;
      return Mathf.CeilToInt(a1 * num1);
    }

    public static int GetIntensifyVal(ConfEquipIntensify conf, int equipPart)
    {
      if (conf == null)
        return 0;
      // Sub-entries are indexed by equipPart - 1.
      return conf.confEquipIntensifysub[equipPart - 1].intensifyValue;
    }

    public bool HasQualityEquipInBag(int Quality)
    {
      using (Dictionary<string, DItem>.Enumerator enumerator = this.m_mapBagEquips.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          KeyValuePair<string, DItem> current = enumerator.Current;
          // Matches the quality exactly, not at or above it.
          if (ConfItem.Get(current.Value.itemSn).quality == Quality)
            return true;
        }
      }
      return false;
    }
  }
}
