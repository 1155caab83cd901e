/*
 * Loads the Dailymatter rows from config.bundle and indexes them by sn. Both loaders lead to
 * OnLoadObject, which clears the shared array and dict, reads a row count, and calls Read per row.
 * Read takes scalar fields, a string list and four localized texts, choosing for each the text for
 * the current locale. It then reads seven fixed priority slots and keeps the non-empty ones as
 * ConfDailymattersub entries.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfDailymatter
{
    private int _sn;
    private string _name;
    private int _fun;
    private string _icon;
    private int _priority;
    private int _linkType;
    private int _panelType;
    private string[] _linkValue;
    private string _contentName1;
    private string _contentName2;
    private string _desc;

    /// <summary>
    /// Holds only the slots whose priorityType or priorityValue was nonzero, so it has 0 to 7
    /// entries.
    /// </summary>
    private ConfDailymattersub[] _confDailymattersub;

    public ConfDailymatter() { }

    public int sn { get { return _sn; } }
    public string name { get { return _name; } }
    public int fun { get { return _fun; } }
    public string icon { get { return _icon; } }
    public int priority { get { return _priority; } }
    public int linkType { get { return _linkType; } }
    public int panelType { get { return _panelType; } }
    public string[] linkValue { get { return _linkValue; } }
    public string contentName1 { get { return _contentName1; } }
    public string contentName2 { get { return _contentName2; } }
    public string desc { get { return _desc; } }
    public ConfDailymattersub[] confDailymattersub { get { return _confDailymattersub; } }

    /// <summary>
    /// Every read must follow the asset's field order and width, because rows are packed back to
    /// back with no separators.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._name = string.Empty;
        int nameCount = reader.ReadInt16();
        // All pairs are read to stay aligned with the stream; the last one matching the current
        // locale wins, and otherwise name stays empty.
        for (int i = 0; i < nameCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._name = val;
            }
        }
        this._fun = reader.ReadInt32();
        this._icon = reader.ReadString();
        this._priority = reader.ReadInt32();
        this._linkType = reader.ReadInt32();
        this._panelType = reader.ReadInt32();
        // An Int16 count followed by that many strings; a count of 0 gives an empty array.
        int linkValueCount = reader.ReadInt16();
        this._linkValue = new string[linkValueCount];
        for (int i = 0; i < linkValueCount; i++)
        {
            this._linkValue[i] = reader.ReadString();
        }
        this._contentName1 = string.Empty;
        // contentName1, contentName2 and desc below use the same pair scheme, each consuming its
        // own block in turn.
        int contentName1Count = reader.ReadInt16();
        for (int i = 0; i < contentName1Count; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._contentName1 = val;
            }
        }
        this._contentName2 = string.Empty;
        int contentName2Count = reader.ReadInt16();
        for (int i = 0; i < contentName2Count; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._contentName2 = val;
            }
        }
        this._desc = string.Empty;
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
        List<ConfDailymattersub> _confDailymattersubAllList = new List<ConfDailymattersub>();
        // Seven slots are always read, each an Int32, an Int32 and two one-byte booleans, so this
        // block takes 70 bytes of every row. Only the two ints decide whether a slot is kept. For
        // example, (0, 0, true, true) is dropped, while (3, 0, false, false) is kept.
        for (int i = 0; i < 7; i++)
        {
            bool _priorityTypeAdded = false;
            int _priorityType = reader.ReadInt32();
            if (!_priorityTypeAdded && _priorityType != 0)
            {
                _priorityTypeAdded = true;
            }
            int _priorityValue = reader.ReadInt32();
            if (!_priorityTypeAdded && _priorityValue != 0)
            {
                _priorityTypeAdded = true;
            }
            // Both booleans are read even for a slot that will be dropped, so the next slot starts
            // at the right offset.
            bool _ifShow = reader.ReadBoolean();
            bool _ifRecommend = reader.ReadBoolean();
            if (_priorityTypeAdded)
            {
                ConfDailymattersub _confDailymattersub = new ConfDailymattersub(_priorityType, _priorityValue, _ifShow, _ifRecommend);
                _confDailymattersubAllList.Add(_confDailymattersub);
            }
        }
        this._confDailymattersub = _confDailymattersubAllList.ToArray();
    }

    /// <summary>
    /// One kept priority slot. Its public fields are writable and shared by every caller of the
    /// row.
    /// </summary>
    public class ConfDailymattersub
    {
        public int _priorityType;
        public int _priorityValue;
        public bool _ifShow;
        public bool _ifRecommend;

        public ConfDailymattersub(int priorityType, int priorityValue, bool ifShow, bool ifRecommend)
        {
            this._priorityType = priorityType;
            this._priorityValue = priorityValue;
            this._ifShow = ifShow;
            this._ifRecommend = ifRecommend;
        }

        public int priorityType {  get { return _priorityType; } }
        public int priorityValue {  get { return _priorityValue; } }
        public bool ifShow {  get { return _ifShow; } }
        public bool ifRecommend {  get { return _ifRecommend; } }
    }

    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "Dailymatter", false);
        OnLoadObject(null, asset, null);
    }

    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "Dailymatter";
        if (s_OnLoadObject == null)
        {
            s_OnLoadObject = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(assetBundleName, assetName, s_OnLoadObject, null, false);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        // A null or non-text object is logged and leaves the existing rows in place.
        var asset = obj as TextAsset;
        if(asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // Cleared before parsing, so the new asset replaces the old rows. A read that throws
        // partway leaves the rows parsed so far.
        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfDailymatter confDailymatter = new ConfDailymatter();
            confDailymatter.Read(reader);
            array.Add(confDailymatter);
            // Dictionary.Add throws on a repeated sn, which ends the load at that row.
            dict.Add(confDailymatter.sn, confDailymatter);
        }
    }

    /// <summary>
    /// Returns null for an unknown id or before any load has run.
    /// </summary>
    public static ConfDailymatter Get(int id)
    {
        ConfDailymatter value = null;
        if(dict.TryGetValue(id, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// An unknown propertyName returns null. For a known name, propertyValue must be non-null and
    /// is converted to the property's type, e.g. long 10 to int 10 for priority. Array-valued
    /// properties such as linkValue compare by reference.
    /// </summary>
    public static ConfDailymatter Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfDailymatter);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            for (int i = 0; i < ConfDailymatter.array.Count; i++)
            {
                if (prop.GetValue(ConfDailymatter.array[i], null).Equals(propertyValue))
                {
                    return ConfDailymatter.array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rows in file order; the property search returns the first matching row from this list.
    /// </summary>
    public static List<ConfDailymatter> array = new List<ConfDailymatter>();

    static Dictionary<int, ConfDailymatter> dict = new Dictionary<int, ConfDailymatter>();
}
