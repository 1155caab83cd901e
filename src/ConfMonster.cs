/*
 * Holds monster definitions read from the Monster asset in config.bundle: a localized name, combat
 * and display values, skill lists with weights, AI references, and death, hit and spawn behaviour.
 * Read parses each row in a fixed order that mixes Int32, Boolean, string and Int16-counted array
 * fields; OnLoadObject stores the rows in array and indexes them by sn in dict. Get(int) looks a
 * row up by sn, and Get(string, object) returns the first row in file order whose public property
 * equals a value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfMonster {
    private int _sn;
    private string _name;
    private int _type;
    private int _element;
    private int _level;
    private string[] _propCorrect;
    private int _armorType;
    private string _hpbarSize;
    private int _modelSn;
    private int _moveSpeed;
    private int[] _skillAll;
    private int[] _skillWeight;
    private string _aiAsset;
    private int _aiSn;
    private bool _canMove;
    private int _distWithTarget;
    private string _deathAct;
    private int _corpseRemainTime;
    private int _dropLag;
    private int _deathMove;
    private int _deathMoveSpeed;
    private int[] _hitAnimPauseTime;
    private int _delayActiveTime;
    private string[] _bornAct;
    private int[] _bornBuff;
    private string _reviveAct;

    // 自增ID
    public int sn
    {
        get { return _sn; }
    }

    // 怪物名称
    public string name
    {
        get { return _name; }
    }

    // 怪物类型
    public int type
    {
        get { return _type; }
    }

    // 属性类型
    public int element
    {
        get { return _element; }
    }

    // 怪物等级
    public int level
    {
        get { return _level; }
    }

    // 属性修正值
    public string[] propCorrect
    {
        get { return _propCorrect; }
    }

    // 护甲类型
    public int armorType
    {
        get { return _armorType; }
    }

    // 血条大小设置
    public string hpbarSize
    {
        get { return _hpbarSize; }
    }

    // 模型ID
    public int modelSn
    {
        get { return _modelSn; }
    }

    // 移动速度
    public int moveSpeed
    {
        get { return _moveSpeed; }
    }

    // 包含的技能
    public int[] skillAll
    {
        get { return _skillAll; }
    }

    // 技能使用权重
    public int[] skillWeight
    {
        get { return _skillWeight; }
    }

    // 本怪物所使用的AI文件名
    public string aiAsset
    {
        get { return _aiAsset; }
    }

    // AI编号
    public int aiSn
    {
        get { return _aiSn; }
    }

    // 是否可动
    public bool canMove
    {
        get { return _canMove; }
    }

    // 与目标的距离
    public int distWithTarget
    {
        get { return _distWithTarget; }
    }

    // 怪物死亡动作
    public string deathAct
    {
        get { return _deathAct; }
    }

    // 怪物死亡时尸体存在时间
    public int corpseRemainTime
    {
        get { return _corpseRemainTime; }
    }

    // 怪物死亡后掉落延迟时间
    public int dropLag
    {
        get { return _dropLag; }
    }

    // 死亡后移动
    public int deathMove
    {
        get { return _deathMove; }
    }

    // 死亡后移动速度
    public int deathMoveSpeed
    {
        get { return _deathMoveSpeed; }
    }

    // 受击动作停滞时间
    public int[] hitAnimPauseTime
    {
        get { return _hitAnimPauseTime; }
    }

    // 怪物出生延迟
    public int delayActiveTime
    {
        get { return _delayActiveTime; }
    }

    // 可选的出生动作
    public string[] bornAct
    {
        get { return _bornAct; }
    }

    // 出生时的buff
    public int[] bornBuff
    {
        get { return _bornBuff; }
    }

    // 死亡复活动作
    public string reviveAct
    {
        get { return _reviveAct; }
    }

    /// <summary>
    /// The read order below is the row's binary layout; adding, removing or reordering a field
    /// needs the same change in the asset, otherwise every later field and row is read from the
    /// wrong bytes.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        _name = string.Empty;
        // Only the name matching Localization.GetLocale() is kept, the last such pair winning; the
        // name is fixed for this load even if the locale changes later.
        int lengthName = reader.ReadInt16();
        for (int i = 0; i < lengthName; i++) {
            string locale = reader.ReadString();
            string name = reader.ReadString();
            if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
                _name = name;
        }

        _type = reader.ReadInt32();
        _element = reader.ReadInt32();
        _level = reader.ReadInt32();
        // propCorrect is kept as raw strings; Read does not parse them.
        int d_propCorrect = reader.ReadInt16();
        _propCorrect = new string[d_propCorrect];
        for (int w_propCorrect = 0; w_propCorrect < d_propCorrect;
                w_propCorrect++) {
            _propCorrect[w_propCorrect] = reader.ReadString();
        }

        _armorType = reader.ReadInt32();
        _hpbarSize = reader.ReadString();
        _modelSn = reader.ReadInt32();
        _moveSpeed = reader.ReadInt32();
        // skillAll and skillWeight each carry their own Int16 count, and Read does not check that
        // the two lengths match.
        int d_skillAll = reader.ReadInt16();
        _skillAll = new int[d_skillAll];
        for (int w_skillAll = 0; w_skillAll < d_skillAll; w_skillAll++) {
            _skillAll[w_skillAll] = reader.ReadInt32();
        }

        int d_skillWeight = reader.ReadInt16();
        _skillWeight = new int[d_skillWeight];
        for (int w_skillWeight = 0; w_skillWeight < d_skillWeight;
                w_skillWeight++) {
            _skillWeight[w_skillWeight] = reader.ReadInt32();
        }

        _aiAsset = reader.ReadString();
        _aiSn = reader.ReadInt32();
        // A single byte; any nonzero value reads as true.
        _canMove = reader.ReadBoolean();
        _distWithTarget = reader.ReadInt32();
        _deathAct = reader.ReadString();
        _corpseRemainTime = reader.ReadInt32();
        _dropLag = reader.ReadInt32();
        _deathMove = reader.ReadInt32();
        _deathMoveSpeed = reader.ReadInt32();
        // Counts are Int16, so each array holds at most 32767 entries; a count of 0 gives an empty
        // array, never null.
        int d_hitAnimPauseTime = reader.ReadInt16();
        _hitAnimPauseTime = new int[d_hitAnimPauseTime];
        for (int w_hitAnimPauseTime = 0;
                w_hitAnimPauseTime < d_hitAnimPauseTime;
                w_hitAnimPauseTime++) {
            _hitAnimPauseTime[w_hitAnimPauseTime] = reader.ReadInt32();
        }

        _delayActiveTime = reader.ReadInt32();
        int d_bornAct = reader.ReadInt16();
        _bornAct = new string[d_bornAct];
        for (int w_bornAct = 0; w_bornAct < d_bornAct; w_bornAct++) {
            _bornAct[w_bornAct] = reader.ReadString();
        }

        int d_bornBuff = reader.ReadInt16();
        _bornBuff = new int[d_bornBuff];
        for (int w_bornBuff = 0; w_bornBuff < d_bornBuff; w_bornBuff++) {
            _bornBuff[w_bornBuff] = reader.ReadInt32();
        }

        // reviveAct is the last field, so the next row starts right after this string.
        _reviveAct = reader.ReadString();
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        // Rows are available as soon as this returns, unless the loaded object was not a
        // TextAsset.
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Monster", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "Monster";
        // Caching the callback means each async load passes the same delegate.
        if (onLoadCallback == null) {
            onLoadCallback = OnLoadObject;
        }

        AssetLoader.LoadAssetAsync(name, assetName, onLoadCallback);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData) {
        TextAsset text = obj as TextAsset;
        // A missing or wrong-typed asset is logged and the earlier tables are kept untouched.
        if (text == null) {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(text.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        // Rows are appended in file order, which is the order Get(string, object) scans them.
        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfMonster conf = new ConfMonster();
            conf.Read(reader);
            array.Add(conf);
            // A repeated sn makes Dictionary.Add throw after the row is already in array, leaving
            // the two tables out of step.
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfMonster Get(int id) {
        ConfMonster conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfMonster Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfMonster);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        // Example: Get("aiSn", "7") converts the string to int 7 and returns the first monster
        // with aiSn 7; Get("name", ...) matches only the name chosen for the load-time locale. For
        // array properties such as skillAll, Equals compares references, so a new array never
        // matches.
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        if (propertyInfo != null) {
            //propertyName对应的字段存在
            for (int i = 0; i < array.Count; i++) {
                // itemValue is the boxed property value; Equals on boxed numbers is true only when
                // both type and value match, which is why the conversion above is needed.
                object itemValue = propertyInfo.GetValue(array[i], null);
                if (itemValue.Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }

    public static List<ConfMonster> array = new List<ConfMonster>();
    static Dictionary<int, ConfMonster> dict = new Dictionary<int, ConfMonster>();

    private static ObjectCallback onLoadCallback;
}
