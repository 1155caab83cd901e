/*
 * Holds mail templates read from the Mail asset in config.bundle, with the title and body resolved
 * to the current locale as each row is read. OnLoadObject fills array and the sn-keyed dict from
 * the asset, and the Get overloads return null for anything not found.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfMail {
    private int _sn;
    private string _title;
    private string _text;
    private string _res;

    // 自增sn
    public int sn
    {
        get { return _sn; }
    }

    // 标题
    public string title
    {
        get { return _title; }
    }

    // 正文
    public string text
    {
        get { return _text; }
    }

    // 附件
    public string res
    {
        get { return _res; }
    }

    /// <summary>
    /// Each localized field is an Int16 count of locale and text string pairs; all pairs are read
    /// to keep the stream aligned, and the last pair whose locale matches Localization.GetLocale()
    /// wins. Example: pairs (a, x) and (b, y) under locale b give y; no match leaves string.Empty.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        _title = string.Empty;
        int lengthTitle = reader.ReadInt16();
        for (int i = 0; i < lengthTitle; i++) {
            string locale = reader.ReadString();
            string title = reader.ReadString();
            if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
                _title = title;
        }

        _text = string.Empty;
        int lengthText = reader.ReadInt16();
        for (int i = 0; i < lengthText; i++) {
            string locale = reader.ReadString();
            string text = reader.ReadString();
            if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
                _text = text;
        }

        // The attachment is one plain string after both localized blocks, read once rather than
        // per locale.
        _res = reader.ReadString();
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Mail", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "Mail";
        // Caching the delegate means each async load passes the same callback object.
        if (onLoadCallback == null) {
            onLoadCallback = OnLoadObject;
        }

        AssetLoader.LoadAssetAsync(name, assetName, onLoadCallback);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData) {
        TextAsset text = obj as TextAsset;
        if (text == null) {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(text.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfMail conf = new ConfMail();
            // Because the locale is chosen inside Read, rows keep their language after a locale
            // change until the table is loaded again.
            conf.Read(reader);
            array.Add(conf);
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfMail Get(int id) {
        ConfMail conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfMail Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfMail);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        if (propertyInfo != null) {
            //propertyName对应的字段存在
            for (int i = 0; i < array.Count; i++) {
                object itemValue = propertyInfo.GetValue(array[i], null);
                // Searching title or text compares against the text chosen for the load-time
                // locale, using ordinal string equality.
                if (itemValue.Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }

    public static List<ConfMail> array = new List<ConfMail>();
    static Dictionary<int, ConfMail> dict = new Dictionary<int, ConfMail>();

    private static ObjectCallback onLoadCallback;
}
