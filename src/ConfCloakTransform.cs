/*
 * Loads the CloakTransform rows from config.bundle and indexes them by sn. Either loader ends in
 * OnLoadObject, which clears the shared array and dict, reads a row count, and calls Read for each
 * row. Read decodes scalar fields, two localized texts and a string list. It then reads fixed
 * groups of two cost slots and three property slots, keeping only non-empty slots as nested
 * entries.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfCloakTransform
{
    private int _sn;
    private string _name;
    private int _sectionMax;
    private string _cloak;
    private int _modelSn;
    private int _skillSn;
    private string _desc;
    private string _showAnim;
    private string[] _showAdorning;

    /// <summary>
    /// Each holds only the slots that passed the non-empty test, so the lengths run 0 to 2 and 0 to
    /// 3.
    /// </summary>
    private ConfCloakTransformsub[] _confCloakTransformsub;
    private ConfCloakTransformsub1[] _confCloakTransformsub1;

    public ConfCloakTransform() { }

    public int sn { get { return _sn; } }
    public string name { get { return _name; } }
    public int sectionMax { get { return _sectionMax; } }
    public string cloak { get { return _cloak; } }
    public int modelSn { get { return _modelSn; } }
    public int skillSn { get { return _skillSn; } }
    public string desc { get { return _desc; } }
    public string showAnim { get { return _showAnim; } }
    public string[] showAdorning { get { return _showAdorning; } }
    public ConfCloakTransformsub[] confCloakTransformsub { get { return _confCloakTransformsub; } }
    public ConfCloakTransformsub1[] confCloakTransformsub1 { get { return _confCloakTransformsub1; } }

    /// <summary>
    /// Fields are read in the fixed order of the asset. The localized blocks, lists and slot groups
    /// must be fully consumed, even when unused, so that the next field and the next row start at
    /// the right byte.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._name = string.Empty;
        // Every locale/text pair is read; the last one whose key matches the current locale
        // becomes the name, and otherwise it stays empty.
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
        this._sectionMax = reader.ReadInt32();
        this._cloak = reader.ReadString();
        this._modelSn = reader.ReadInt32();
        this._skillSn = reader.ReadInt32();
        this._desc = string.Empty;
        // Same scheme as name, and it consumes this block's pairs before showAnim is read.
        int descCount = reader.ReadInt16();
        for (int i = 0; i < descCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._desc = val;
            }
        }
        this._showAnim = reader.ReadString();
        // An Int16 count then that many strings, which may be empty; a count of 0 gives an empty
        // array.
        int showAdorningCount = reader.ReadInt16();
        this._showAdorning = new string[showAdorningCount];
        for (int i = 0; i < showAdorningCount; i++)
        {
            this._showAdorning[i] = reader.ReadString();
        }
        List<ConfCloakTransformsub> _confCloakTransformsubAllList = new List<ConfCloakTransformsub>();
        // Two cost slots of two Int32 each are always read. A slot is kept when its item sn or its
        // count is nonzero, e.g. (0, 0) is dropped and (0, 5) is kept.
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
                ConfCloakTransformsub _confCloakTransformsub = new ConfCloakTransformsub(_costItemSn, _costItemNum);
                _confCloakTransformsubAllList.Add(_confCloakTransformsub);
            }
        }
        this._confCloakTransformsub = _confCloakTransformsubAllList.ToArray();
        List<ConfCloakTransformsub1> _confCloakTransformsub1AllList = new List<ConfCloakTransformsub1>();
        // Three property slots, each a string then an Int32, are always read. A slot is kept if
        // the string is non-empty or the value is nonzero. For example, ("", 0) is dropped, while
        // ("", 20) is kept with an empty propType.
        for (int i = 0; i < 3; i++)
        {
            bool _propTypeAdded = false;
            string _propType = reader.ReadString();
            if (!_propTypeAdded && !string.IsNullOrEmpty(_propType))
            {
                _propTypeAdded = true;
            }
            int _propValue = reader.ReadInt32();
            if (!_propTypeAdded && _propValue != 0)
            {
                _propTypeAdded = true;
            }
            if (_propTypeAdded)
            {
                ConfCloakTransformsub1 _confCloakTransformsub1 = new ConfCloakTransformsub1(_propType, _propValue);
                _confCloakTransformsub1AllList.Add(_confCloakTransformsub1);
            }
        }
        this._confCloakTransformsub1 = _confCloakTransformsub1AllList.ToArray();
    }

    /// <summary>
    /// One cost pair from a slot; its public fields are writable and shared with every caller of
    /// this row.
    /// </summary>
    public class ConfCloakTransformsub
    {
        public int _costItemSn;
        public int _costItemNum;

        public ConfCloakTransformsub(int costItemSn, int costItemNum)
        {
            this._costItemSn = costItemSn;
            this._costItemNum = costItemNum;
        }

        public int costItemSn {  get { return _costItemSn; } }
        public int costItemNum {  get { return _costItemNum; } }
    }

    /// <summary>
    /// One property pair from a slot; propType may be empty when only the value was nonzero.
    /// </summary>
    public class ConfCloakTransformsub1
    {
        public string _propType;
        public int _propValue;

        public ConfCloakTransformsub1(string propType, int propValue)
        {
            this._propType = propType;
            this._propValue = propValue;
        }

        public string propType {  get { return _propType; } }
        public int propValue {  get { return _propValue; } }
    }

    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "CloakTransform", false);
        OnLoadObject(null, asset, null);
    }

    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "CloakTransform";
        if (s_OnLoadObject == null)
        {
            s_OnLoadObject = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(assetBundleName, assetName, s_OnLoadObject, null, false);
    }

    /// <summary>
    /// Rejects a null or non-text object with a log entry before touching the stored rows.
    /// </summary>
    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        var asset = obj as TextAsset;
        if(asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // Cleared just before parsing, so a successful load fully replaces the previous rows. If
        // parsing throws partway, the rows read before that point remain.
        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfCloakTransform confCloakTransform = new ConfCloakTransform();
            confCloakTransform.Read(reader);
            array.Add(confCloakTransform);
            // Dictionary.Add throws on a repeated sn, which stops the load at that row.
            dict.Add(confCloakTransform.sn, confCloakTransform);
        }
    }

    /// <summary>
    /// Returns null for an unknown id or before any load.
    /// </summary>
    public static ConfCloakTransform Get(int id)
    {
        ConfCloakTransform value = null;
        if(dict.TryGetValue(id, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// For a known property, propertyValue must be non-null and is converted to the property's
    /// type; an unknown name returns null. The array-valued properties compare by reference. The
    /// search scans in file order and returns the first match.
    /// </summary>
    public static ConfCloakTransform Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfCloakTransform);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            for (int i = 0; i < ConfCloakTransform.array.Count; i++)
            {
                if (prop.GetValue(ConfCloakTransform.array[i], null).Equals(propertyValue))
                {
                    return ConfCloakTransform.array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rows in file order, scanned by the property search and filled together with dict.
    /// </summary>
    public static List<ConfCloakTransform> array = new List<ConfCloakTransform>();

    static Dictionary<int, ConfCloakTransform> dict = new Dictionary<int, ConfCloakTransform>();
}
