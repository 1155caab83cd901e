/*
 * Decodes the Item asset from config.bundle into one object per item. Each holds a localized name
 * and description, a list of strings, many scalar fields, two int lists, and up to three type and
 * value pairs kept as ConfItemsub. Read consumes one row in a fixed field order that the binary
 * must follow exactly. LoadAsset and LoadAssetAsync both end in OnLoadObject, which refills array
 * in file order and fills dict keyed by sn. Get(int) reads from dict, and Get(string, object)
 * searches array through reflection; both return null before a load or when nothing matches.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfItem
{
    public static List<ConfItem> array = new List<ConfItem>();
    private static Dictionary<int, ConfItem> dict = new Dictionary<int, ConfItem>();
    private static ObjectCallback s_ObjectCallback;

    public ConfItem()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public string name
    {
        get { return _name; }
    }
    private string _name;

    public string desc
    {
        get { return _desc; }
    }
    private string _desc;

    public int type
    {
        get { return _type; }
    }
    private int _type;

    /// <summary>
    /// Read as a 16-bit count followed by that many length-prefixed strings. A count of 0 gives an
    /// empty array rather than null.
    /// </summary>
    public string[] value
    {
        get { return _value; }
    }
    private string[] _value;

    public int element
    {
        get { return _element; }
    }
    private int _element;

    public int quality
    {
        get { return _quality; }
    }
    private int _quality;

    public int horseEquipPart
    {
        get { return _horseEquipPart; }
    }
    private int _horseEquipPart;

    public int equipPart
    {
        get { return _equipPart; }
    }
    private int _equipPart;

    public int order
    {
        get { return _order; }
    }
    private int _order;

    public int lvNeed
    {
        get { return _lvNeed; }
    }
    private int _lvNeed;

    public bool canUse
    {
        get { return _canUse; }
    }
    private bool _canUse;

    public int overlapNum
    {
        get { return _overlapNum; }
    }
    private int _overlapNum;

    public int saleType
    {
        get { return _saleType; }
    }
    private int _saleType;

    public int salePrice
    {
        get { return _salePrice; }
    }
    private int _salePrice;

    public string icon
    {
        get { return _icon; }
    }
    private string _icon;

    public string modelAsset
    {
        get { return _modelAsset; }
    }
    private string _modelAsset;

    public int devourExp
    {
        get { return _devourExp; }
    }
    private int _devourExp;

    public int[] buffList
    {
        get { return _buffList; }
    }
    private int[] _buffList;

    public int[] achieving
    {
        get { return _achieving; }
    }
    private int[] _achieving;

    public ConfItemsub[] confItemsub
    {
        get { return _confItemsub; }
    }
    private ConfItemsub[] _confItemsub;

    /// <summary>
    /// Field order here is the row layout: sn, name, desc, type, the value strings, the scalars
    /// from element through devourExp, buffList, achieving, and then three fixed property slots.
    /// Moving any read shifts every field after it.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();

        // Name and desc share one layout: a 16-bit count of locale and text pairs. The text for
        // the current locale wins, with later matches overwriting earlier ones. With no match the
        // field stays empty.
        this._name = string.Empty;
        short nameCount = reader.ReadInt16();
        for (short nameIndex = 0; nameIndex < nameCount; ++nameIndex)
        {
            string nameLocale = reader.ReadString();
            string nameValue = reader.ReadString();
            if (nameLocale.IsEqual(Localization.GetLocale()))
            {
                this._name = nameValue;
            }
        }

        this._desc = string.Empty;
        short descCount = reader.ReadInt16();
        for (short descIndex = 0; descIndex < descCount; ++descIndex)
        {
            string descLocale = reader.ReadString();
            string descValue = reader.ReadString();
            if (descLocale.IsEqual(Localization.GetLocale()))
            {
                this._desc = descValue;
            }
        }
        this._type = reader.ReadInt32();

        short valueCount = reader.ReadInt16();
        this._value = new string[valueCount];
        for (short valueIndex = 0; valueIndex < valueCount; ++valueIndex)
        {
            this._value[valueIndex] = reader.ReadString();
        }

        this._element = reader.ReadInt32();
        this._quality = reader.ReadInt32();
        this._horseEquipPart = reader.ReadInt32();
        this._equipPart = reader.ReadInt32();
        this._order = reader.ReadInt32();
        this._lvNeed = reader.ReadInt32();
        // ReadBoolean consumes a single byte, unlike the 4-byte ints around it.
        this._canUse = reader.ReadBoolean();
        this._overlapNum = reader.ReadInt32();
        this._saleType = reader.ReadInt32();
        this._salePrice = reader.ReadInt32();
        this._icon = reader.ReadString();
        this._modelAsset = reader.ReadString();
        this._devourExp = reader.ReadInt32();

        short buffListCount = reader.ReadInt16();
        this._buffList = new int[buffListCount];
        for (short buffListIndex = 0; buffListIndex < buffListCount; ++buffListIndex)
        {
            this._buffList[buffListIndex] = reader.ReadInt32();
        }

        short achievingCount = reader.ReadInt16();
        this._achieving = new int[achievingCount];
        for (short achievingIndex = 0; achievingIndex < achievingCount; ++achievingIndex)
        {
            this._achieving[achievingIndex] = reader.ReadInt32();
        }

        // Every row ends with exactly three slots, each a string followed by a 4-byte int. All
        // three are read even when blank, so the stream stays lined up on the next row.
        List<ConfItemsub> confItemsubList = new List<ConfItemsub>();
        for(int i = 0; i < 3; ++i)
        {
            bool needAdd = false;
            string basicPropType = reader.ReadString();
            if(!needAdd && !string.IsNullOrEmpty(basicPropType))
            {
                needAdd = true;
            }

            int basicPropValue = reader.ReadInt32();
            if (!needAdd && 0 != basicPropValue)
            {
                needAdd = true;
            }

            // A slot is kept when its type is non-empty or its value is non-zero. Slots ("atk",
            // 10), ("", 0) and ("", 5) give two entries, ("atk", 10) and ("", 5), while three
            // blank slots give an empty array.
            if(needAdd)
            {
                ConfItemsub confItemSub = new ConfItemsub(basicPropType, basicPropValue);
                confItemsubList.Add(confItemSub);
            }
        }
        this._confItemsub = confItemsubList.ToArray();
    }


    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "Item");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "Item";
        if (null == s_ObjectCallback)
        {
            s_ObjectCallback = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_ObjectCallback, null);
    }

    private static void OnLoadObject(string name, Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        if (null == textAsset)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // The clears follow the asset check, so a missing or non-text Item asset keeps the
        // previously loaded items.
        array.Clear();
        dict.Clear();

        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ConfItem value = new ConfItem();
            value.Read(reader);
            array.Add(value);

            // A repeated sn makes Add throw, which stops the load with array and dict holding only
            // the earlier items.
            dict.Add(value.sn, value);
        }
    }

    public static ConfItem Get(int id)
    {
        ConfItem value;
        if (dict.TryGetValue(id, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfItem Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfItem);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        // A null propertyValue throws here once the property is found. An unknown name returns
        // null without scanning.
        if (null != p && p.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, p.PropertyType);
        }
        if (null != p)
        {
            for (int i = 0; i < array.Count; ++i)
            {
                if (p.GetValue(array[i], null).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Holds one non-blank property slot from an item row. Both fields are public and writable
    /// alongside the read-only properties, so code holding a ConfItemsub can change the shared
    /// loaded data.
    /// </summary>
    public class ConfItemsub
    {
        public string _basicPropType;
        public int _basicPropValue;

        public ConfItemsub(string basicPropType, int basicPropValue)
        {
            this._basicPropType = basicPropType;
            this._basicPropValue = basicPropValue;
        }

        public string basicPropType
        {
            get { return _basicPropType; }
        }

        public int basicPropValue
        {
            get { return _basicPropValue; }
        }
    }
}
