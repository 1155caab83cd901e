/*
 * Holds one row of a binary config table read from the "Rep" asset of config.bundle, and keeps
 * every loaded row in a static list and in a dictionary keyed by sn. LoadAsset and LoadAssetAsync
 * both end in OnLoadObject. That method clears both collections, reads an Int32 row count and
 * calls Read once per row. Read must consume fields in exactly the order they were written, since
 * the stream carries no field tags. Afterwards Get(int) finds a row by sn, and Get(string, object)
 * scans the list by any public property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UniCore;



public class ConfRep
{
    /// <summary>
    /// One win-condition slot from the fixed block of five pairs at the end of each row. Read
    /// creates one only for slots where at least one of the two values is non-zero.
    /// </summary>
    public class ConfRepsub
    {
        public int _winConditions;

        public int _winParams;
        public ConfRepsub(int winConditions, int winParams)
        {
            _winConditions = winConditions;
            _winParams = winParams;
        }

        public int winConditions
        {
            get { return _winConditions; }
        }

        public int winParams
        {
            get { return _winParams; }
        }

    };

    private int _sn;
    public int sn
    {
        get { return _sn;}
    }
    private string _name;
    public string name
    {
        get { return _name;}
    }
    private int _type;
    public int type
    {
        get { return _type;}
    }
    private int _idleMapSn;
    public int idleMapSn
    {
        get { return _idleMapSn;}
    }
    private bool _canResurrect;
    public bool canResurrect
    {
        get { return _canResurrect;}
    }
    private int _healthCount;
    public int healthCount
    {
        get { return _healthCount;}
    }
    private int _mapSn;
    public int mapSn
    {
        get { return _mapSn;}
    }
    private int _zoneGroupLimit;
    public int zoneGroupLimit
    {
        get { return _zoneGroupLimit;}
    }
    private int[] _buffs;
    public int[] buffs
    {
        get { return _buffs;}
    }
    private int _monsterlv;
    public int monsterlv
    {
        get { return _monsterlv;}
    }
    private int _eliteLv;
    public int eliteLv
    {
        get { return _eliteLv;}
    }
    private int _bossLv;
    public int bossLv
    {
        get { return _bossLv;}
    }
    private int[] _npc;
    public int[] npc
    {
        get { return _npc;}
    }
    private bool _needFight;
    public bool needFight
    {
        get { return _needFight;}
    }
    private bool _needEnterAnimation;
    public bool needEnterAnimation
    {
        get { return _needEnterAnimation;}
    }
    private string[] _sceneItems;
    public string[] sceneItems
    {
        get { return _sceneItems;}
    }
    private int _cameraIndex;
    public int cameraIndex
    {
        get { return _cameraIndex;}
    }
    private string[] _playerPosition;
    public string[] playerPosition
    {
        get { return _playerPosition;}
    }
    private int _playerRotation;
    public int playerRotation
    {
        get { return _playerRotation;}
    }
    private int _monsterDropCoinAverage;
    public int monsterDropCoinAverage
    {
        get { return _monsterDropCoinAverage;}
    }
    private int _eliteDropCoinAverage;
    public int eliteDropCoinAverage
    {
        get { return _eliteDropCoinAverage;}
    }
    private int _bossDropCoinAverage;
    public int bossDropCoinAverage
    {
        get { return _bossDropCoinAverage;}
    }
    private int _exp;
    public int exp
    {
        get { return _exp;}
    }
    private int _weaponPveExp;
    public int weaponPveExp
    {
        get { return _weaponPveExp;}
    }
    private string _desc;
    public string desc
    {
        get { return _desc;}
    }
    private string _playingDesc;
    public string playingDesc
    {
        get { return _playingDesc;}
    }
    private int _modeType;
    public int modeType
    {
        get { return _modeType;}
    }
    private string _res;
    public string res
    {
        get { return _res;}
    }
    private ConfRepsub[] _confRepsub;
    public ConfRepsub[] confRepsub
    {
        get { return _confRepsub; }
    }
    /// <summary>
    /// Reads one row from the current reader position, field by field in layout order. Arrays carry
    /// an Int16 count and strings carry BinaryReader's length prefix. Reading a field out of order
    /// shifts every later field and misreads the rest of the stream.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        // Stays empty unless one of the locale pairs below matches the current locale.
        _name = string.Empty;

		// Localized text is an Int16 count of (locale, text) pairs. Every pair is read even after
		// a match, which keeps the reader aligned, and a later matching pair overwrites an earlier
		// one. Example: with two pairs where only the second locale matches
		// Localization.GetLocale(), name takes the second text.
		int nameArrayLen = reader.ReadInt16();
		for (int nameIndex = 0;nameIndex < nameArrayLen; ++nameIndex) {
			string nameLocale = reader.ReadString();
			string _namereadValue = reader.ReadString();
			if (nameLocale.IsEqual<Locale>(Localization.GetLocale()))
				_name = _namereadValue;
		}
        _type = reader.ReadInt32();
        _idleMapSn = reader.ReadInt32();
        _canResurrect = reader.ReadBoolean();
        _healthCount = reader.ReadInt32();
        _mapSn = reader.ReadInt32();
        _zoneGroupLimit = reader.ReadInt32();
        // The Int16 count allows at most 32767 entries, and a count of zero gives an empty array
        // rather than null.
        _buffs = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _buffs.Length; ++i0)
            _buffs[i0] =  reader.ReadInt32();
        _monsterlv = reader.ReadInt32();
        _eliteLv = reader.ReadInt32();
        _bossLv = reader.ReadInt32();
        _npc = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _npc.Length; ++i0)
            _npc[i0] =  reader.ReadInt32();
        _needFight = reader.ReadBoolean();
        _needEnterAnimation = reader.ReadBoolean();
        _sceneItems = new string[reader.ReadInt16()];
        for(int i0 = 0; i0 < _sceneItems.Length; ++i0)
            _sceneItems[i0] =  reader.ReadString();
        _cameraIndex = reader.ReadInt32();
        _playerPosition = new string[reader.ReadInt16()];
        for(int i0 = 0; i0 < _playerPosition.Length; ++i0)
            _playerPosition[i0] =  reader.ReadString();
        _playerRotation = reader.ReadInt32();
        _monsterDropCoinAverage = reader.ReadInt32();
        _eliteDropCoinAverage = reader.ReadInt32();
        _bossDropCoinAverage = reader.ReadInt32();
        _exp = reader.ReadInt32();
        _weaponPveExp = reader.ReadInt32();
        _desc = string.Empty;

		int descArrayLen = reader.ReadInt16();
		for (int descIndex = 0;descIndex < descArrayLen; ++descIndex) {
			string descLocale = reader.ReadString();
			string _descreadValue = reader.ReadString();
			if (descLocale.IsEqual<Locale>(Localization.GetLocale()))
				_desc = _descreadValue;
		}
        _playingDesc = string.Empty;

		int playingDescArrayLen = reader.ReadInt16();
		for (int playingDescIndex = 0;playingDescIndex < playingDescArrayLen; ++playingDescIndex) {
			string playingDescLocale = reader.ReadString();
			string _playingDescreadValue = reader.ReadString();
			if (playingDescLocale.IsEqual<Locale>(Localization.GetLocale()))
				_playingDesc = _playingDescreadValue;
		}
        _modeType = reader.ReadInt32();
        _res = reader.ReadString();
        // Every row carries exactly five (winConditions, winParams) Int32 pairs. All ten values
        // are always read, but a pair where both values are zero is dropped, so confRepsub holds 0
        // to 5 entries and its indexes need not match slot positions. Example: slots
        // (1,3),(0,0),(2,0),(0,0),(0,0) give two entries, with (1,3) at index 0 and (2,0) at index
        // 1.
        List<ConfRepsub> confRepsubList = new List<ConfRepsub>();
        for(int i = 0; i < 5; ++i)
        {
	        bool haveData = false;
		    int winConditions = reader.ReadInt32();
            if (!haveData && winConditions != 0)
	           haveData = true;
		    int winParams = reader.ReadInt32();
            if (!haveData && winParams != 0)
	           haveData = true;
            if(haveData)
            {
                ConfRepsub confRepsub = new ConfRepsub(winConditions,winParams);
                confRepsubList.Add(confRepsub);
            }
        }
        _confRepsub = confRepsubList.ToArray();
    }

    /// <summary>
    /// Rows in file order; Get(string, object) scans this list front to back.
    /// </summary>
    public static List<ConfRep> array = new List<ConfRep>();
    static Dictionary<int, ConfRep> dict = new Dictionary<int, ConfRep>();

    /// <summary>
    /// Loads and parses at once. If the loader returns anything other than a TextAsset,
    /// OnLoadObject logs an error and the previous rows stay.
    /// </summary>
    public static void LoadAsset()
    {
        var obj = AssetLoader.LoadAsset("config.bundle", "Rep", false);

        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// Cached once, so repeated LoadAssetAsync calls pass the same delegate instance instead of
    /// converting the method group each time.
    /// </summary>
    static ObjectCallback s_LoadCB;

    /// <summary>
    /// Parsing happens only when the loader later invokes OnLoadObject; until then array and dict
    /// still hold the previous rows, or none.
    /// </summary>
    public static void LoadAssetAsync()
    {
        var name = "config.bundle";
        var assetName = "Rep";
        if (s_LoadCB == null) 
            s_LoadCB = OnLoadObject;
                
        AssetLoader.LoadAssetAsync(name, assetName, s_LoadCB, null, false);
    }

    /// <summary>
    /// Shared end point of both load paths. A null or non-TextAsset object returns before anything
    /// is cleared, which leaves earlier data intact. Otherwise both collections are emptied and
    /// refilled, starting from a leading Int32 row count.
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

        // Both collections are cleared together so that they always describe the same load.
        array.Clear();
        dict.Clear();

        int length = binaryReader.ReadInt32();

        for (int i = 0; i < length; ++i)
        {
            ConfRep data = new ConfRep();
            data.Read(binaryReader);
            
            array.Add(data);
            // A repeated sn makes Dictionary.Add throw, which ends the load with array holding the
            // rows read up to that point.
            dict.Add(data.sn, data);
        }
    }

    /// <summary>
    /// Returns null when no loaded row has this sn.
    /// </summary>
    public static ConfRep Get(int id)
    {
        ConfRep ret;
        if (dict.TryGetValue(id, out ret))
            return ret;
        return null;
    }

    /// <summary>
    /// Linear search that returns the first row in file order whose public instance property named
    /// propertyName (matched case-sensitively) equals propertyValue. Returns null when the property
    /// doesn't exist or nothing matches. The value is first converted with Convert.ChangeType when
    /// its type differs, so Get("sn", 5L) compares as the int 5, and a value that can't be
    /// converted makes ChangeType throw. Array-typed properties compare by reference, so only the
    /// property's own array instance matches.
    /// </summary>
    public static ConfRep Get(string propertyName, object propertyValue)
    {
        Type t = typeof(ConfRep);
        System.Reflection.PropertyInfo propertyInfo = t.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        }
        if (propertyInfo != null)
        {
            for (int i = 0;i < ConfRep.array.Count;i++)            
            {
                if ((propertyInfo.GetValue(ConfRep.array[i], null)).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }

}
