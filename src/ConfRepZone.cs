/*
 * Holds one row of the "RepZone" table from config.bundle; a row is identified by sn, zoneGroupSn,
 * zoneSn and zoneWaveSn together. OnLoadObject, reached from either load method, clears the shared
 * static list and dictionary, reads an Int32 row count and calls Read for each row. It then
 * indexes each row under a four-element int[] key built in that order. Get with four ints rebuilds
 * the same key to find a row, while Get(string, object) scans the list instead. Each row ends in a
 * fixed block of four monster slots, which Read compacts into confRepZonesub.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UniCore;



public class ConfRepZone
{
    /// <summary>
    /// One monster slot. Read creates it only for slots that have at least one non-zero Int32 or a
    /// non-empty string array.
    /// </summary>
    public class ConfRepZonesub
    {
        public int _monsterSn;

        public int _birthIndex;

        public int _friendType;

        public int _count;

        public int _soulForAvg;

        public int _soulForRnd;

        public int _soulDrops;

        public int _bornActIndex;

        public int _monsterLevel;

        public string[] _monsterPropCorrect;

        public int _henchmanSn;

        public int _henchmanLevel;

        public string[] _henchmanPropCorrect;
        public ConfRepZonesub(int monsterSn, int birthIndex, int friendType, int count, int soulForAvg, int soulForRnd, int soulDrops, int bornActIndex, int monsterLevel, string[] monsterPropCorrect, int henchmanSn, int henchmanLevel, string[] henchmanPropCorrect)
        {
            _monsterSn = monsterSn;
            _birthIndex = birthIndex;
            _friendType = friendType;
            _count = count;
            _soulForAvg = soulForAvg;
            _soulForRnd = soulForRnd;
            _soulDrops = soulDrops;
            _bornActIndex = bornActIndex;
            _monsterLevel = monsterLevel;
            _monsterPropCorrect = monsterPropCorrect;
            _henchmanSn = henchmanSn;
            _henchmanLevel = henchmanLevel;
            _henchmanPropCorrect = henchmanPropCorrect;
        }

        public int monsterSn
        {
            get { return _monsterSn; }
        }

        public int birthIndex
        {
            get { return _birthIndex; }
        }

        public int friendType
        {
            get { return _friendType; }
        }

        public int count
        {
            get { return _count; }
        }

        public int soulForAvg
        {
            get { return _soulForAvg; }
        }

        public int soulForRnd
        {
            get { return _soulForRnd; }
        }

        public int soulDrops
        {
            get { return _soulDrops; }
        }

        public int bornActIndex
        {
            get { return _bornActIndex; }
        }

        public int monsterLevel
        {
            get { return _monsterLevel; }
        }

        public string[] monsterPropCorrect
        {
            get { return _monsterPropCorrect; }
        }

        public int henchmanSn
        {
            get { return _henchmanSn; }
        }

        public int henchmanLevel
        {
            get { return _henchmanLevel; }
        }

        public string[] henchmanPropCorrect
        {
            get { return _henchmanPropCorrect; }
        }

    };

    private int _sn;
    public int sn
    {
        get { return _sn;}
    }
    private int _zoneGroupSn;
    public int zoneGroupSn
    {
        get { return _zoneGroupSn;}
    }
    private int _zoneSn;
    public int zoneSn
    {
        get { return _zoneSn;}
    }
    private int _zoneWaveSn;
    public int zoneWaveSn
    {
        get { return _zoneWaveSn;}
    }
    private int _parameterType;
    public int parameterType
    {
        get { return _parameterType;}
    }
    private int _parameterValue;
    public int parameterValue
    {
        get { return _parameterValue;}
    }
    private ConfRepZonesub[] _confRepZonesub;
    public ConfRepZonesub[] confRepZonesub
    {
        get { return _confRepZonesub; }
    }
    /// <summary>
    /// Reads the six Int32 header fields and then the four slots, in binary layout order. Every
    /// value of every slot is read even when the slot is dropped, which leaves the reader
    /// positioned at the next row.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _zoneGroupSn = reader.ReadInt32();
        _zoneSn = reader.ReadInt32();
        _zoneWaveSn = reader.ReadInt32();
        _parameterType = reader.ReadInt32();
        _parameterValue = reader.ReadInt32();
        // Four slots of 13 values each: eleven Int32 fields and two Int16-counted string arrays.
        // Kept slots are appended in order, so confRepZonesub holds 0 to 4 entries and an index
        // there need not equal the slot position. Example: with slots 1 and 3 empty and slots 2
        // and 4 filled, slot 2 lands at index 0 and slot 4 at index 1.
        List<ConfRepZonesub> confRepZonesubList = new List<ConfRepZonesub>();
        for(int i = 0; i < 4; ++i)
        {
	        bool haveData = false;
		    int monsterSn = reader.ReadInt32();
            if (!haveData && monsterSn != 0)
	           haveData = true;
		    int birthIndex = reader.ReadInt32();
            if (!haveData && birthIndex != 0)
	           haveData = true;
		    int friendType = reader.ReadInt32();
            if (!haveData && friendType != 0)
	           haveData = true;
		    int count = reader.ReadInt32();
            if (!haveData && count != 0)
	           haveData = true;
		    int soulForAvg = reader.ReadInt32();
            if (!haveData && soulForAvg != 0)
	           haveData = true;
		    int soulForRnd = reader.ReadInt32();
            if (!haveData && soulForRnd != 0)
	           haveData = true;
		    int soulDrops = reader.ReadInt32();
            if (!haveData && soulDrops != 0)
	           haveData = true;
		    int bornActIndex = reader.ReadInt32();
            if (!haveData && bornActIndex != 0)
	           haveData = true;
		    int monsterLevel = reader.ReadInt32();
            if (!haveData && monsterLevel != 0)
	           haveData = true;
 		    // Only the array length counts toward haveData. The strings' contents are not
 		    // inspected, so any positive count keeps the slot.
 		    int monsterPropCorrect_len = reader.ReadInt16();
            if ( !haveData && monsterPropCorrect_len > 0)
	           haveData = true;
            // Zero-length arrays are still allocated, so kept slots never hold null arrays.
            string[] monsterPropCorrect = new string[monsterPropCorrect_len];
            for(int i0 = 0; i0 < monsterPropCorrect_len; ++i0)
			   monsterPropCorrect[i0] =  reader.ReadString();
		    int henchmanSn = reader.ReadInt32();
            if (!haveData && henchmanSn != 0)
	           haveData = true;
		    int henchmanLevel = reader.ReadInt32();
            if (!haveData && henchmanLevel != 0)
	           haveData = true;
 		    int henchmanPropCorrect_len = reader.ReadInt16();
            if ( !haveData && henchmanPropCorrect_len > 0)
	           haveData = true;
            string[] henchmanPropCorrect = new string[henchmanPropCorrect_len];
            for(int i0 = 0; i0 < henchmanPropCorrect_len; ++i0)
			   henchmanPropCorrect[i0] =  reader.ReadString();
            if(haveData)
            {
                ConfRepZonesub confRepZonesub = new ConfRepZonesub(monsterSn,birthIndex,friendType,count,soulForAvg,soulForRnd,soulDrops,bornActIndex,monsterLevel,monsterPropCorrect,henchmanSn,henchmanLevel,henchmanPropCorrect);
                confRepZonesubList.Add(confRepZonesub);
            }
        }
        _confRepZonesub = confRepZonesubList.ToArray();
    }

    public static List<ConfRepZone> array = new List<ConfRepZone>();
    /// <summary>
    /// int[] keys are compared through SoltaDor.KeyComparer; the default comparer would compare
    /// array references and no freshly built key would ever match.
    /// </summary>
    static Dictionary<int[], ConfRepZone> dict = new Dictionary<int[], ConfRepZone>(new SoltaDor.KeyComparer());

    public static void LoadAsset()
    {
        var obj = AssetLoader.LoadAsset("config.bundle", "RepZone", false);

        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// Cached delegate, so every async load passes the same instance.
    /// </summary>
    static ObjectCallback s_LoadCB;

    public static void LoadAssetAsync()
    {
        var name = "config.bundle";
        var assetName = "RepZone";
        if (s_LoadCB == null) 
            s_LoadCB = OnLoadObject;
                
        AssetLoader.LoadAssetAsync(name, assetName, s_LoadCB, null, false);
    }

    /// <summary>
    /// Returns without clearing when the object isn't a TextAsset, which keeps the rows of any
    /// earlier load.
    /// </summary>
    static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        
        if (textAsset == null)
        {
            UniCore.Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream mem = new MemoryStream(textAsset.bytes);
        BinaryReader binaryReader = new BinaryReader(mem);

        array.Clear();
        dict.Clear();

        int length = binaryReader.ReadInt32();

        for (int i = 0; i < length; ++i)
        {
            ConfRepZone data = new ConfRepZone();
            data.Read(binaryReader);
            
            array.Add(data);
            // Get(int, int, int, int) builds its key in this same element order, so the two must
            // stay in step.
            int [] key = new int [] {data.sn,data.zoneGroupSn,data.zoneSn,data.zoneWaveSn};
            // Rows whose keys the comparer treats as equal make Dictionary.Add throw, which stops
            // the load partway through.
            dict.Add(key, data);
        }
    }

    /// <summary>
    /// Returns the row stored under these four values, or null if there is none. The arguments go
    /// into the key in the same order OnLoadObject uses.
    /// </summary>
    public static ConfRepZone Get(int sn,int zoneGroupSn,int zoneSn,int zoneWaveSn)
    {
        ConfRepZone ret;
        int[] key = new int [] {sn,zoneGroupSn,zoneSn,zoneWaveSn};
        if (dict.TryGetValue(key, out ret))
            return ret;
        return null;
    }

    /// <summary>
    /// Linear scan by reflection for the first row whose named public property equals propertyValue
    /// after conversion to the property's type. Only top-level properties such as zoneSn are
    /// reachable; values inside confRepZonesub are not searched.
    /// </summary>
    public static ConfRepZone Get(string propertyName, object propertyValue)
    {
        Type t = typeof(ConfRepZone);
        System.Reflection.PropertyInfo propertyInfo = t.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        }
        if (propertyInfo != null)
        {
            for (int i = 0;i < ConfRepZone.array.Count;i++)            
            {
                if ((propertyInfo.GetValue(ConfRepZone.array[i], null)).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }

}
