/*
 * Holds model display and collision settings read from the Model asset in config.bundle. Read
 * parses one row in fixed binary order, OnLoadObject builds the static array and the sn-keyed dict
 * from all rows, and the two Get overloads search them. Lookups return null before loading or when
 * nothing matches.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfModel {
    private int _sn;
    private string _assetName;
    private string _headIcon;
    private float _modelScale;
    private int _collisionType;
    private int[] _collisionParam;
    private float _effectScale;
    private int[] _rotate;
    private int _mass;

    // 模型ID
    public int sn
    {
        get { return _sn; }
    }

    // 资源名称
    public string assetName
    {
        get { return _assetName; }
    }

    // 头像图标
    public string headIcon
    {
        get { return _headIcon; }
    }

    // 模型缩放
    public float modelScale
    {
        get { return _modelScale; }
    }

    // 碰撞盒子类型
    public int collisionType
    {
        get { return _collisionType; }
    }

    // 碰撞盒子属性
    public int[] collisionParam
    {
        get { return _collisionParam; }
    }

    // 特效缩放
    public float effectScale
    {
        get { return _effectScale; }
    }

    // 显示朝向（X旋转、Y旋转、Z旋转）
    public int[] rotate
    {
        get { return _rotate; }
    }

    // 受力单位
    public int mass
    {
        get { return _mass; }
    }

    /// <summary>
    /// Row layout: Int32 sn, two strings, Single scale, Int32 collision type, an Int16-counted list
    /// of Int32, Single effect scale, another Int16-counted list of Int32, then Int32 mass.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        _assetName = reader.ReadString();
        _headIcon = reader.ReadString();
        _modelScale = reader.ReadSingle();
        _collisionType = reader.ReadInt32();
        // The parameter count comes from the data, so the number of collision values is not tied
        // to collisionType here.
        int d_collisionParam = reader.ReadInt16();
        _collisionParam = new int[d_collisionParam];
        for (int w_collisionParam = 0; w_collisionParam < d_collisionParam;
                w_collisionParam++) {
            _collisionParam[w_collisionParam] = reader.ReadInt32();
        }

        _effectScale = reader.ReadSingle();
        // rotate also takes its length from the data; nothing here enforces three entries, so code
        // indexing rotate[2] depends on the asset supplying them.
        int d_rotate = reader.ReadInt16();
        _rotate = new int[d_rotate];
        for (int w_rotate = 0; w_rotate < d_rotate; w_rotate++) {
            _rotate[w_rotate] = reader.ReadInt32();
        }

        _mass = reader.ReadInt32();
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Model", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "Model";
        if (onLoadCallback == null) {
            // The cached delegate is reused by every later async load.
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

        // The stream position carries from row to row, so one misread field misaligns every row
        // after it.
        MemoryStream stream = new MemoryStream(text.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfModel conf = new ConfModel();
            conf.Read(reader);
            array.Add(conf);
            // Adding to dict after array means a duplicate sn throws with the duplicate already
            // appended to array.
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfModel Get(int id) {
        ConfModel conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfModel Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfModel);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        // Example: Get("modelScale", 1.5) converts the double to 1.5f and returns the first row
        // whose scale equals it exactly; for collisionParam or rotate, Equals compares array
        // references, so a new array never matches.
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        if (propertyInfo != null) {
            //propertyName对应的字段存在
            for (int i = 0; i < array.Count; i++) {
                object itemValue = propertyInfo.GetValue(array[i], null);
                if (itemValue.Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }

    public static List<ConfModel> array = new List<ConfModel>();
    static Dictionary<int, ConfModel> dict = new Dictionary<int, ConfModel>();

    private static ObjectCallback onLoadCallback;
}
