/*
 * Loads the CloakSection rows from config.bundle and indexes them by the (sn, section) pair.
 * OnLoadObject, reached from either loader, clears the shared array and dict, reads a row count,
 * and calls Read for each row. Read decodes fixed fields, a localized name and an int list. It
 * also reads two cost slots and keeps only the non-empty ones as nested ConfCloakSectionsub
 * entries.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfCloakSection
{
    private int _sn;
    private int _section;
    private string _name;
    private string _icon;
    private int[] _pointDistr;
    private int _horseAdvanceMax;
    private int _horseStar;
    private int _weaponSagecraft;
    private int _weaponAdv;
    private int _weaponStar;

    /// <summary>
    /// Holds only the cost slots that had a nonzero field, so it has between 0 and 2 entries and is
    /// never null after Read.
    /// </summary>
    private ConfCloakSectionsub[] _confCloakSectionsub;

    public ConfCloakSection() { }

    public int sn { get { return _sn; } }
    public int section { get { return _section; } }
    public string name { get { return _name; } }
    public string icon { get { return _icon; } }
    public int[] pointDistr { get { return _pointDistr; } }
    public int horseAdvanceMax { get { return _horseAdvanceMax; } }
    public int horseStar { get { return _horseStar; } }
    public int weaponSagecraft { get { return _weaponSagecraft; } }
    public int weaponAdv { get { return _weaponAdv; } }
    public int weaponStar { get { return _weaponStar; } }
    public ConfCloakSectionsub[] confCloakSectionsub { get { return _confCloakSectionsub; } }

    /// <summary>
    /// Reads one row in the exact order written to the asset; any change to the reads shifts all
    /// following data.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._section = reader.ReadInt32();
        this._name = string.Empty;
        // Each pair is read whether or not it matches; the last pair matching the current locale
        // sets the name, and otherwise it stays empty.
        int nameCount = reader.ReadInt16();
        for (int i = 0; i < nameCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._name = val;
            }
        }
        this._icon = reader.ReadString();
        // An Int16 count followed by that many Int32 values; a count of 0 gives an empty array.
        int pointDistrCount = reader.ReadInt16();
        this._pointDistr = new int[pointDistrCount];
        for (int i = 0; i < pointDistrCount; i++)
        {
            this._pointDistr[i] = reader.ReadInt32();
        }
        this._horseAdvanceMax = reader.ReadInt32();
        this._horseStar = reader.ReadInt32();
        this._weaponSagecraft = reader.ReadInt32();
        this._weaponAdv = reader.ReadInt32();
        this._weaponStar = reader.ReadInt32();
        List<ConfCloakSectionsub> _confCloakSectionsubAllList = new List<ConfCloakSectionsub>();
        // Exactly two slots of two Int32 each are always read, used or not, so every row has a
        // fixed-size tail. A slot is kept if either value is nonzero. For example, (501, 3) and
        // (0, 0) give one entry, while (0, 4) would still be kept with a zero item sn.
        for (int i = 0; i < 2; i++)
        {
            bool _costItemSnAdded = false;
            int _costItemSn = reader.ReadInt32();
            if (!_costItemSnAdded && _costItemSn != 0)
            {
                _costItemSnAdded = true;
            }
            int _costItemNum = reader.ReadInt32();
            if (!_costItemSnAdded && _costItemNum != 0)
            {
                _costItemSnAdded = true;
            }
            if (_costItemSnAdded)
            {
                ConfCloakSectionsub _confCloakSectionsub = new ConfCloakSectionsub(_costItemSn, _costItemNum);
                _confCloakSectionsubAllList.Add(_confCloakSectionsub);
            }
        }
        // An empty list yields an empty array, so callers can loop over the result without a null
        // check.
        this._confCloakSectionsub = _confCloakSectionsubAllList.ToArray();
    }

    /// <summary>
    /// One cost pair from a slot. Its fields are public and writable, so a change through them
    /// alters the loaded row that every caller shares.
    /// </summary>
    public class ConfCloakSectionsub
    {
        public int _costItemSn;
        public int _costItemNum;

        public ConfCloakSectionsub(int costItemSn, int costItemNum)
        {
            this._costItemSn = costItemSn;
            this._costItemNum = costItemNum;
        }

        public int costItemSn {  get { return _costItemSn; } }
        public int costItemNum {  get { return _costItemNum; } }
    }

    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "CloakSection", false);
        OnLoadObject(null, asset, null);
    }

    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "CloakSection";
        if (s_OnLoadObject == null)
        {
            s_OnLoadObject = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(assetBundleName, assetName, s_OnLoadObject, null, false);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        var asset = obj as TextAsset;
        if(asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        // The whole asset is read from memory, one row after another, by the same reader.
        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfCloakSection confCloakSection = new ConfCloakSection();
            confCloakSection.Read(reader);
            array.Add(confCloakSection);
            // Rows are keyed by sn and section together. A new array finds the row again only if
            // the comparer matches arrays by content.
            int[] keyArr = new int[] { confCloakSection.sn, confCloakSection.section };
            dict.Add(keyArr, confCloakSection);
        }
    }

    /// <summary>
    /// Returns null when no row has this (sn, section) pair.
    /// </summary>
    public static ConfCloakSection Get(int sn, int section)
    {
        ConfCloakSection value = null;
        int[] keyArr = new int[] { sn, section };
        if(dict.TryGetValue(keyArr, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// An unknown propertyName returns null. A known one needs a non-null propertyValue, which is
    /// converted to the property's type. The array-valued pointDistr and confCloakSectionsub
    /// compare by reference, so a search on them matches only the same instance.
    /// </summary>
    public static ConfCloakSection Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfCloakSection);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            for (int i = 0; i < ConfCloakSection.array.Count; i++)
            {
                if (prop.GetValue(ConfCloakSection.array[i], null).Equals(propertyValue))
                {
                    return ConfCloakSection.array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rows kept in file order alongside dict; the property search scans this list and returns the
    /// first match.
    /// </summary>
    public static List<ConfCloakSection> array = new List<ConfCloakSection>();

    static Dictionary<int[], ConfCloakSection> dict = new Dictionary<int[], ConfCloakSection>(new SoltaDor.KeyComparer());
}
