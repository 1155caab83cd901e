/*
 * Loads six read-only configuration tables from binary TextAssets in config.bundle and answers
 * lookups over them. Each class keeps its fields private and fills them in Read, in the exact
 * order of the binary row layout. LoadAsset fetches the asset synchronously and LoadAssetAsync
 * fetches it through a cached callback; both hand the asset to OnLoadObject, which clears and
 * rebuilds the class's static list and dictionary. Rows are looked up either by key, which is a
 * single sn or a pair of ints, or by a reflective Get that scans rows in load order. Both return
 * null until a load has finished.
 */
using UniCore;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
/// <summary>
/// One row of the ResourceGet table, keyed by the pair (sn, index).
/// </summary>
public class ConfResourceGet
	{
		int _sn;
		int _index;
		int _max;
		bool _ifRecommend;
		int _priority;
		string _name;
		string _icon;
		int _type;
		int _panel;
		string[] _typelink;
		/// <summary>
		/// Delegate to OnLoadObject, created on the first LoadAssetAsync call and reused by later
		/// calls.
		/// </summary>
		static ObjectCallback sOnLoadObject;

    public int sn
		{
			get { return _sn; }
		}
		
		public int index
		{
			get { return _index; }
		}
		
		public int max
		{
			get { return _max; }
		}
		
		public bool ifRecommend
		{
			get { return _ifRecommend; }
		}
		
		public int priority
		{
			get { return _priority; }
		}
		
		public string name
		{
			get { return _name; }
		}
		
		public string icon
		{
			get { return _icon; }
		}
		
		public int type
		{
			get { return _type; }
		}
		
		public int panel
		{
			get { return _panel; }
		}
		
		public string[] typelink
		{
			get { return _typelink; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// Each read advances the shared reader, so this order must match the binary layout exactly.
// Swapping two lines shifts every later field and every later row.
_sn = reader.ReadInt32();
_index = reader.ReadInt32();
_max = reader.ReadInt32();
// ReadBoolean consumes a single byte, unlike the four-byte ReadInt32 around it.
_ifRecommend = reader.ReadBoolean();
_priority = reader.ReadInt32();

// A localized field is stored as an Int16 count of (locale, text) pairs. It starts empty, so a row
// with no pair for the current locale gets string.Empty, not null. Every pair is read even after a
// match, which keeps the stream aligned, and a later match overwrites an earlier one. For example,
// with three pairs where the second matches, _name takes the second text and the third pair is
// still consumed.
_name = string.Empty;		        
		var nameCount = reader.ReadInt16();
		for(int nameIndex = 0;nameIndex < nameCount; nameIndex++)
		{
            string nameLocale = reader.ReadString();
            string nameContent = reader.ReadString();
		    if( EnumUtils.IsEqual(nameLocale, Localization.GetLocale()) )
                _name = nameContent;
		}
		
// icon is a single length-prefixed string with no locale pairs.
_icon = reader.ReadString();
_type = reader.ReadInt32();
_panel = reader.ReadInt32();
		// String array layout is an Int16 count followed by that many strings. A zero count yields
		// an empty array, never null, and no count can exceed 32767.
		var typelinkCount = reader.ReadInt16();
		_typelink = new string[typelinkCount];
		for(int typelinkIndex =0; typelinkIndex < typelinkCount; typelinkIndex++)
		{
_typelink[typelinkIndex] = reader.ReadString();
		}
	}

	/// <summary>
	/// Synchronous variant. It passes the loaded object straight to OnLoadObject with a null name
	/// and null callback data, neither of which OnLoadObject reads.
	/// </summary>
	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","ResourceGet",false);
        OnLoadObject(null, obj, null);
	}


	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "ResourceGet";
	    // The delegate is built only once, so every async request for this table passes the same
	    // callback instance.
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    // A null result, or an object that is not a TextAsset, is logged and returns here before
	    // the clears below. Any rows from an earlier load stay in place.
	    var textAsset = obj as UnityEngine.TextAsset;
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			// Both tables are emptied before reading, so a second load replaces the rows rather
			// than appending to them.
			array.Clear();
			dict.Clear();
			// The asset starts with an Int32 row count, and rows follow back to back with no
			// separators. If the bytes run out early, BinaryReader throws EndOfStreamException
			// partway through, and the rows read so far remain.
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfResourceGet();
			rowData.Read(reader);
			array.Add(rowData);
			// Key order is (sn, index). Get builds its key in the same order, so swapping the two
			// here would break every lookup.
			var key = new[]{rowData.sn, rowData.index};
			// Dictionary.Add throws ArgumentException on a repeated (sn, index) pair. That row is
			// already in array by then, so the two tables end up holding different row sets.
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// Builds a fresh two-element key for each call and returns the stored row, or null if the
		/// pair is absent or nothing has been loaded yet.
		/// </summary>
		public static ConfResourceGet Get( int sn, int index)
		{
		    ConfResourceGet rowData;
		    var key = new[]{sn, index};
		    if (dict.TryGetValue(key, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// Finds a public instance property by its exact, case-sensitive name; an unknown name
        /// returns null. It scans array in load order and returns the first row whose property
        /// value equals propertyValue, so the cost grows with the row count. Only one row is ever
        /// returned, even when several match.
        /// </summary>
        public static ConfResourceGet Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfResourceGet);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            // propertyValue.GetType() runs whenever the property exists, so a null value throws
            // NullReferenceException. A mismatched type is converted first: a long 7 or a string
            // "7" passed for the int property sn becomes int 7. A value that cannot be converted
            // throws.
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    // GetValue returns a boxed value, and Equals on boxed ints and bools compares
                    // values, not references.
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		/// <summary>
		/// Holds rows in file order and shares the same row instances with dict. The reflective Get
		/// reads from this list.
		/// </summary>
		public static List<ConfResourceGet> array = new List<ConfResourceGet>();
		/// <summary>
		/// Two-int keys are new arrays on every Add and Get, so lookups rely on
		/// SoltaDor.KeyComparer to compare contents; with the default comparer every Get would
		/// miss.
		/// </summary>
		static Dictionary<int[], ConfResourceGet> dict = new Dictionary<int[], ConfResourceGet>(new SoltaDor.KeyComparer());
		}
		/// <summary>
		/// One row of the RoleName table: an sn and four localized strings, keyed by sn alone.
		/// </summary>
		public class ConfRoleName
	{
		int _sn;
		string _xing;
		string _ming;
		string _xingFemale;
		string _mingFemale;
		static ObjectCallback sOnLoadObject;

    public int sn
		{
			get { return _sn; }
		}
		
		public string xing
		{
			get { return _xing; }
		}
		
		public string ming
		{
			get { return _ming; }
		}
		
		public string xingFemale
		{
			get { return _xingFemale; }
		}
		
		public string mingFemale
		{
			get { return _mingFemale; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// The four strings after sn each use the localized pair layout, read in the order xing, ming,
// xingFemale, mingFemale.
_sn = reader.ReadInt32();

// Starts empty, so a missing locale entry gives string.Empty rather than null.
_xing = string.Empty;		        
		var xingCount = reader.ReadInt16();
		for(int xingIndex = 0;xingIndex < xingCount; xingIndex++)
		{
            string xingLocale = reader.ReadString();
            string xingContent = reader.ReadString();
		    if( EnumUtils.IsEqual(xingLocale, Localization.GetLocale()) )
                _xing = xingContent;
		}
// The count here is read only after every xing pair has been consumed, so a wrong xing count
// shifts this field and all that follow.
_ming = string.Empty;		        
		var mingCount = reader.ReadInt16();
		for(int mingIndex = 0;mingIndex < mingCount; mingIndex++)
		{
            string mingLocale = reader.ReadString();
            string mingContent = reader.ReadString();
		    if( EnumUtils.IsEqual(mingLocale, Localization.GetLocale()) )
                _ming = mingContent;
		}
// Same localized layout, read in sequence after ming.
_xingFemale = string.Empty;		        
		var xingFemaleCount = reader.ReadInt16();
		for(int xingFemaleIndex = 0;xingFemaleIndex < xingFemaleCount; xingFemaleIndex++)
		{
            string xingFemaleLocale = reader.ReadString();
            string xingFemaleContent = reader.ReadString();
		    if( EnumUtils.IsEqual(xingFemaleLocale, Localization.GetLocale()) )
                _xingFemale = xingFemaleContent;
		}
// Last field of the row; the next row's sn begins right after the final pair.
_mingFemale = string.Empty;		        
		var mingFemaleCount = reader.ReadInt16();
		for(int mingFemaleIndex = 0;mingFemaleIndex < mingFemaleCount; mingFemaleIndex++)
		{
            string mingFemaleLocale = reader.ReadString();
            string mingFemaleContent = reader.ReadString();
		    if( EnumUtils.IsEqual(mingFemaleLocale, Localization.GetLocale()) )
                _mingFemale = mingFemaleContent;
		}
    }

	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","RoleName",false);
        OnLoadObject(null, obj, null);
	}


	/// <summary>
	/// Async variant; the result reaches OnLoadObject through the cached sOnLoadObject delegate.
	/// </summary>
	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "RoleName";
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    // The null check comes before any clearing, so a failed load keeps any earlier RoleName
	    // rows.
	    var textAsset = obj as UnityEngine.TextAsset;
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			// Clears both tables so a reload replaces the rows.
			array.Clear();
			dict.Clear();
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfRoleName();
			rowData.Read(reader);
			array.Add(rowData);
			// Keyed by sn alone. A repeated sn makes Add throw after that row is already in array.
			var key = rowData.sn;
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// id is matched against sn; returns null when absent or before a load.
		/// </summary>
		public static ConfRoleName Get( int id)
		{
		    ConfRoleName rowData;
		    if (dict.TryGetValue(id, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// Reflective scan, as in the other tables. For example, Get("ming", text) returns the
        /// first row in file order whose current-locale ming equals text.
        /// </summary>
        public static ConfRoleName Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfRoleName);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		public static List<ConfRoleName> array = new List<ConfRoleName>();
		/// <summary>
		/// Uses the default int comparer, since these keys are plain values.
		/// </summary>
		static Dictionary<int, ConfRoleName> dict = new Dictionary<int, ConfRoleName>();
		}
		/// <summary>
		/// One row of the SensitiveWord table: an sn and one localized word, keyed by sn.
		/// </summary>
		public class ConfSensitiveWord
	{
		int _sn;
		string _word;
		static ObjectCallback sOnLoadObject;

    public int sn
		{
			get { return _sn; }
		}
		
		public string word
		{
			get { return _word; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// Row layout is an Int32 sn followed by one localized field.
_sn = reader.ReadInt32();

// A row with no entry for the current locale keeps string.Empty, and it is still stored and
// returned by lookups.
_word = string.Empty;		        
		var wordCount = reader.ReadInt16();
		for(int wordIndex = 0;wordIndex < wordCount; wordIndex++)
		{
            string wordLocale = reader.ReadString();
            string wordContent = reader.ReadString();
		    if( EnumUtils.IsEqual(wordLocale, Localization.GetLocale()) )
                _word = wordContent;
		}
    }

	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","SensitiveWord",false);
        OnLoadObject(null, obj, null);
	}


	/// <summary>
	/// Async variant, using the same cached delegate pattern as the other tables.
	/// </summary>
	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "SensitiveWord";
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    // A null or non-TextAsset result returns before clearing, so earlier rows survive.
	    var textAsset = obj as UnityEngine.TextAsset;
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			array.Clear();
			dict.Clear();
			// Int32 row count, followed by variable-length rows whose size depends on how many
			// locale pairs each one holds.
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfSensitiveWord();
			rowData.Read(reader);
			array.Add(rowData);
			var key = rowData.sn;
			// A repeated sn throws here, after the row has already been appended to array.
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// Returns the row whose sn equals id, or null.
		/// </summary>
		public static ConfSensitiveWord Get( int id)
		{
		    ConfSensitiveWord rowData;
		    if (dict.TryGetValue(id, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// Passing a string for word compares it with the current-locale text only, because Read
        /// keeps no other locale.
        /// </summary>
        public static ConfSensitiveWord Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfSensitiveWord);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		/// <summary>
		/// Rows in file order, shared with dict.
		/// </summary>
		public static List<ConfSensitiveWord> array = new List<ConfSensitiveWord>();
		static Dictionary<int, ConfSensitiveWord> dict = new Dictionary<int, ConfSensitiveWord>();
		}
		/// <summary>
		/// One row of the Shop table: eight Int32 fields, keyed by sn.
		/// </summary>
		public class ConfShop
	{
		int _sn;
		int _shopSn;
		int _itemSn;
		int _itemNum;
		int _saleType;
		int _saleValue;
		int _times;
		int _pos;
		static ObjectCallback sOnLoadObject;

    public int sn
		{
			get { return _sn; }
		}
		
		public int shopSn
		{
			get { return _shopSn; }
		}
		
		public int itemSn
		{
			get { return _itemSn; }
		}
		
		public int itemNum
		{
			get { return _itemNum; }
		}
		
		public int saleType
		{
			get { return _saleType; }
		}
		
		public int saleValue
		{
			get { return _saleValue; }
		}
		
		public int times
		{
			get { return _times; }
		}
		
		public int pos
		{
			get { return _pos; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// Each row is exactly 32 bytes, eight four-byte ints with no strings or arrays. An asset with 3
// rows is therefore 4 + 3 × 32 = 100 bytes.
_sn = reader.ReadInt32();
_shopSn = reader.ReadInt32();
_itemSn = reader.ReadInt32();
_itemNum = reader.ReadInt32();
_saleType = reader.ReadInt32();
_saleValue = reader.ReadInt32();
_times = reader.ReadInt32();
_pos = reader.ReadInt32();
    }

	/// <summary>
	/// Synchronous load of the Shop asset from config.bundle.
	/// </summary>
	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","Shop",false);
        OnLoadObject(null, obj, null);
	}


	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "Shop";
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    var textAsset = obj as UnityEngine.TextAsset;
	    // A null or non-TextAsset result logs and returns, leaving earlier rows in place.
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			array.Clear();
			dict.Clear();
			// Int32 row count; all rows that follow are the fixed 32-byte layout.
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfShop();
			rowData.Read(reader);
			array.Add(rowData);
			var key = rowData.sn;
			// Keyed by sn; a repeated sn throws after the row is already in array.
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// Returns the row whose sn equals id, or null.
		/// </summary>
		public static ConfShop Get( int id)
		{
		    ConfShop rowData;
		    if (dict.TryGetValue(id, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// For example, Get("shopSn", 2) returns only the first row in file order with shopSn 2,
        /// not every item of that shop.
        /// </summary>
        public static ConfShop Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfShop);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		/// <summary>
		/// Rows in file order, shared with dict.
		/// </summary>
		public static List<ConfShop> array = new List<ConfShop>();
		static Dictionary<int, ConfShop> dict = new Dictionary<int, ConfShop>();
		}
		/// <summary>
		/// One row of the Skill table: scalars, localized strings, int arrays and a string array,
		/// keyed by sn.
		/// </summary>
		public class ConfSkill
	{
		int _sn;
		int _nextSkillSn;
		string _name;
		string _desc;
		int _baseDamage;
		int _demageGrowPLv;
		string _icon;
		bool _active;
		int _type;
		int _operateType;
		bool _showMark;
		bool _needTarget;
		int _castEndTime;
		int _totalTime;
		int _coolTime;
		int _initCoolTime;
		int _normalAttackIntervalTime;
		int _energyCost;
		int _energyGet;
		int _targetFriend;
		int[] _hits;
		string _actName;
		int _attackRange;
		int _tarNumType;
		int _scopeType;
		int[] _scopeParam;
		int[] _offset;
		int _atkMoveType;
		string[] _attackMove;
		bool _attackMoveIgnoreCollision;
		bool _canMove;
		int _moveSpeedPct;
		int _passiveEvent;
		int _detectSkillType;
		int _detectNum;
		int _detectPct;
		int[] _detectSelfBuff;
		int[] _detectTargetBuff;
		int _redetectTarget;
		bool _isConjureSkill;
		int _critSkill;
		int _ignoreSpasticityType;
		int _batiType;
		int _skillCost;
		int _hitMoveMaxDist;
		/// <summary>
		/// Delegate cached for LoadAssetAsync, created on first use.
		/// </summary>
		static ObjectCallback sOnLoadObject;

    public int sn
		{
			get { return _sn; }
		}
		
		public int nextSkillSn
		{
			get { return _nextSkillSn; }
		}
		
		public string name
		{
			get { return _name; }
		}
		
		public string desc
		{
			get { return _desc; }
		}
		
		public int baseDamage
		{
			get { return _baseDamage; }
		}
		
		public int demageGrowPLv
		{
			get { return _demageGrowPLv; }
		}
		
		public string icon
		{
			get { return _icon; }
		}
		
		public bool active
		{
			get { return _active; }
		}
		
		public int type
		{
			get { return _type; }
		}
		
		public int operateType
		{
			get { return _operateType; }
		}
		
		public bool showMark
		{
			get { return _showMark; }
		}
		
		public bool needTarget
		{
			get { return _needTarget; }
		}
		
		public int castEndTime
		{
			get { return _castEndTime; }
		}
		
		public int totalTime
		{
			get { return _totalTime; }
		}
		
		public int coolTime
		{
			get { return _coolTime; }
		}
		
		public int initCoolTime
		{
			get { return _initCoolTime; }
		}
		
		public int normalAttackIntervalTime
		{
			get { return _normalAttackIntervalTime; }
		}
		
		public int energyCost
		{
			get { return _energyCost; }
		}
		
		public int energyGet
		{
			get { return _energyGet; }
		}
		
		public int targetFriend
		{
			get { return _targetFriend; }
		}
		
		public int[] hits
		{
			get { return _hits; }
		}
		
		public string actName
		{
			get { return _actName; }
		}
		
		public int attackRange
		{
			get { return _attackRange; }
		}
		
		public int tarNumType
		{
			get { return _tarNumType; }
		}
		
		public int scopeType
		{
			get { return _scopeType; }
		}
		
		public int[] scopeParam
		{
			get { return _scopeParam; }
		}
		
		public int[] offset
		{
			get { return _offset; }
		}
		
		public int atkMoveType
		{
			get { return _atkMoveType; }
		}
		
		public string[] attackMove
		{
			get { return _attackMove; }
		}
		
		public bool attackMoveIgnoreCollision
		{
			get { return _attackMoveIgnoreCollision; }
		}
		
		public bool canMove
		{
			get { return _canMove; }
		}
		
		public int moveSpeedPct
		{
			get { return _moveSpeedPct; }
		}
		
		public int passiveEvent
		{
			get { return _passiveEvent; }
		}
		
		public int detectSkillType
		{
			get { return _detectSkillType; }
		}
		
		public int detectNum
		{
			get { return _detectNum; }
		}
		
		public int detectPct
		{
			get { return _detectPct; }
		}
		
		public int[] detectSelfBuff
		{
			get { return _detectSelfBuff; }
		}
		
		public int[] detectTargetBuff
		{
			get { return _detectTargetBuff; }
		}
		
		public int redetectTarget
		{
			get { return _redetectTarget; }
		}
		
		public bool isConjureSkill
		{
			get { return _isConjureSkill; }
		}
		
		public int critSkill
		{
			get { return _critSkill; }
		}
		
		public int ignoreSpasticityType
		{
			get { return _ignoreSpasticityType; }
		}
		
		public int batiType
		{
			get { return _batiType; }
		}
		
		public int skillCost
		{
			get { return _skillCost; }
		}
		
		public int hitMoveMaxDist
		{
			get { return _hitMoveMaxDist; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// This is the longest layout in the file, and every field depends on all earlier ones being read
// correctly. Insert new fields only where the binary writer puts them.
_sn = reader.ReadInt32();
_nextSkillSn = reader.ReadInt32();

// name and desc are both localized fields and start empty when the current locale has no entry.
_name = string.Empty;		        
		var nameCount = reader.ReadInt16();
		for(int nameIndex = 0;nameIndex < nameCount; nameIndex++)
		{
            string nameLocale = reader.ReadString();
            string nameContent = reader.ReadString();
		    if( EnumUtils.IsEqual(nameLocale, Localization.GetLocale()) )
                _name = nameContent;
		}
_desc = string.Empty;		        
		var descCount = reader.ReadInt16();
		for(int descIndex = 0;descIndex < descCount; descIndex++)
		{
            string descLocale = reader.ReadString();
            string descContent = reader.ReadString();
		    if( EnumUtils.IsEqual(descLocale, Localization.GetLocale()) )
                _desc = descContent;
		}
_baseDamage = reader.ReadInt32();
_demageGrowPLv = reader.ReadInt32();
// icon is a plain length-prefixed string, not localized.
_icon = reader.ReadString();
// Each ReadBoolean here consumes one byte.
_active = reader.ReadBoolean();
_type = reader.ReadInt32();
_operateType = reader.ReadInt32();
_showMark = reader.ReadBoolean();
_needTarget = reader.ReadBoolean();
_castEndTime = reader.ReadInt32();
_totalTime = reader.ReadInt32();
_coolTime = reader.ReadInt32();
_initCoolTime = reader.ReadInt32();
_normalAttackIntervalTime = reader.ReadInt32();
_energyCost = reader.ReadInt32();
_energyGet = reader.ReadInt32();
_targetFriend = reader.ReadInt32();
		// Int16 count, then that many Int32 values. A count of 2 consumes 2 + 8 bytes, and a count
		// of 0 leaves an empty array.
		var hitsCount = reader.ReadInt16();
		_hits = new int[hitsCount];
		for(int hitsIndex =0; hitsIndex < hitsCount; hitsIndex++)
		{
_hits[hitsIndex] = reader.ReadInt32();
		}
_actName = reader.ReadString();
_attackRange = reader.ReadInt32();
_tarNumType = reader.ReadInt32();
_scopeType = reader.ReadInt32();
		// Same int-array layout; scopeParam is read only after scopeType.
		var scopeParamCount = reader.ReadInt16();
		_scopeParam = new int[scopeParamCount];
		for(int scopeParamIndex =0; scopeParamIndex < scopeParamCount; scopeParamIndex++)
		{
_scopeParam[scopeParamIndex] = reader.ReadInt32();
		}
		// Same int-array layout for offset.
		var offsetCount = reader.ReadInt16();
		_offset = new int[offsetCount];
		for(int offsetIndex =0; offsetIndex < offsetCount; offsetIndex++)
		{
_offset[offsetIndex] = reader.ReadInt32();
		}
_atkMoveType = reader.ReadInt32();
		// String-array layout: an Int16 count, then length-prefixed strings.
		var attackMoveCount = reader.ReadInt16();
		_attackMove = new string[attackMoveCount];
		for(int attackMoveIndex =0; attackMoveIndex < attackMoveCount; attackMoveIndex++)
		{
_attackMove[attackMoveIndex] = reader.ReadString();
		}
_attackMoveIgnoreCollision = reader.ReadBoolean();
_canMove = reader.ReadBoolean();
_moveSpeedPct = reader.ReadInt32();
_passiveEvent = reader.ReadInt32();
_detectSkillType = reader.ReadInt32();
_detectNum = reader.ReadInt32();
_detectPct = reader.ReadInt32();
		// Int16 count followed by Int32 values, with an empty array when the count is zero.
		var detectSelfBuffCount = reader.ReadInt16();
		_detectSelfBuff = new int[detectSelfBuffCount];
		for(int detectSelfBuffIndex =0; detectSelfBuffIndex < detectSelfBuffCount; detectSelfBuffIndex++)
		{
_detectSelfBuff[detectSelfBuffIndex] = reader.ReadInt32();
		}
		// Same layout for detectTargetBuff, read immediately after detectSelfBuff.
		var detectTargetBuffCount = reader.ReadInt16();
		_detectTargetBuff = new int[detectTargetBuffCount];
		for(int detectTargetBuffIndex =0; detectTargetBuffIndex < detectTargetBuffCount; detectTargetBuffIndex++)
		{
_detectTargetBuff[detectTargetBuffIndex] = reader.ReadInt32();
		}
_redetectTarget = reader.ReadInt32();
_isConjureSkill = reader.ReadBoolean();
_critSkill = reader.ReadInt32();
_ignoreSpasticityType = reader.ReadInt32();
_batiType = reader.ReadInt32();
_skillCost = reader.ReadInt32();
// Last field of the row; the next row starts right after it.
_hitMoveMaxDist = reader.ReadInt32();
    }

	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","Skill",false);
        OnLoadObject(null, obj, null);
	}


	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "Skill";
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	/// <summary>
	/// The null check precedes clearing, so a failed load keeps earlier Skill rows.
	/// </summary>
	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    var textAsset = obj as UnityEngine.TextAsset;
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			array.Clear();
			dict.Clear();
			// Int32 row count. Rows vary in length because of the localized fields and arrays.
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfSkill();
			rowData.Read(reader);
			array.Add(rowData);
			var key = rowData.sn;
			// Keyed by sn; a repeated sn throws after the row is already in array.
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// Returns the skill whose sn equals id, or null.
		/// </summary>
		public static ConfSkill Get( int id)
		{
		    ConfSkill rowData;
		    if (dict.TryGetValue(id, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// Reflective scan over array in load order; returns the first match or null.
        /// </summary>
        public static ConfSkill Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfSkill);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		/// <summary>
		/// Rows in file order, shared with dict.
		/// </summary>
		public static List<ConfSkill> array = new List<ConfSkill>();
		static Dictionary<int, ConfSkill> dict = new Dictionary<int, ConfSkill>();
		}
		/// <summary>
		/// One row of the SkillBloodBall table, keyed by the pair (skillID, sn). skillID is read
		/// first.
		/// </summary>
		public class ConfSkillBloodBall
	{
		int _skillID;
		int _sn;
		string _name;
		string _assetName;
		int _totalTime;
		int _shootInterval;
		int[] _buffs;
		int _shootHit;
		string _bindPoint;
		/// <summary>
		/// Delegate cached on the first async load.
		/// </summary>
		static ObjectCallback sOnLoadObject;

    public int skillID
		{
			get { return _skillID; }
		}
		
		public int sn
		{
			get { return _sn; }
		}
		
		public string name
		{
			get { return _name; }
		}
		
		public string assetName
		{
			get { return _assetName; }
		}
		
		public int totalTime
		{
			get { return _totalTime; }
		}
		
		public int shootInterval
		{
			get { return _shootInterval; }
		}
		
		public int[] buffs
		{
			get { return _buffs; }
		}
		
		public int shootHit
		{
			get { return _shootHit; }
		}
		
		public string bindPoint
		{
			get { return _bindPoint; }
		}
		
    /// <summary>
    /// 读取数据.
    /// </summary>
    void Read(BinaryReader reader)
    {
// skillID comes before sn in this layout, unlike the other tables, where sn is first.
_skillID = reader.ReadInt32();
_sn = reader.ReadInt32();
// name here is a single plain string with no locale pairs, so it holds the same text whatever the
// current locale.
_name = reader.ReadString();
_assetName = reader.ReadString();
_totalTime = reader.ReadInt32();
_shootInterval = reader.ReadInt32();
		// Int16 count, then Int32 buff values; a zero count gives an empty array.
		var buffsCount = reader.ReadInt16();
		_buffs = new int[buffsCount];
		for(int buffsIndex =0; buffsIndex < buffsCount; buffsIndex++)
		{
_buffs[buffsIndex] = reader.ReadInt32();
		}
_shootHit = reader.ReadInt32();
// Last field; the next row begins immediately after.
_bindPoint = reader.ReadString();
    }

	public static void LoadAsset()
	{
		var obj = AssetLoader.LoadAsset("config.bundle","SkillBloodBall",false);
        OnLoadObject(null, obj, null);
	}


	/// <summary>
	/// Async variant using the cached sOnLoadObject delegate.
	/// </summary>
	public static void LoadAssetAsync()
	{
	    string bundleFileName = "config.bundle";
	    string assetName = "SkillBloodBall";
	    if (null == sOnLoadObject)
	        sOnLoadObject = OnLoadObject;
        AssetLoader.LoadAssetAsync(bundleFileName, assetName, sOnLoadObject, null, false);
	}

	static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
	    // A null or non-TextAsset result logs and returns before clearing.
	    var textAsset = obj as UnityEngine.TextAsset;
	    if (null == textAsset)
	    {
            Log.Asset.Error("text asset is null");
            return;
	    }
			MemoryStream stream = new MemoryStream(textAsset.bytes);
			BinaryReader reader = new BinaryReader(stream);
			// Clears both tables so a reload replaces the rows.
			array.Clear();
			dict.Clear();
			int rowCount = reader.ReadInt32();
			for (int rowIndex = 0;rowIndex < rowCount; rowIndex++)
			{
			var rowData = new ConfSkillBloodBall();
			rowData.Read(reader);
			array.Add(rowData);
			// Key order (skillID, sn) must match the order Get uses.
			var key = new[]{rowData.skillID, rowData.sn};
			// A repeated (skillID, sn) pair throws after the row is already in array.
			dict.Add(key, rowData);
			}
		}
		/// <summary>
		/// Arguments go in the key order (skillID, sn); swapping them looks up a different pair.
		/// Returns null if the pair is absent.
		/// </summary>
		public static ConfSkillBloodBall Get( int skillID, int sn)
		{
		    ConfSkillBloodBall rowData;
		    var key = new[]{skillID, sn};
		    if (dict.TryGetValue(key, out rowData))
		    {
		        return rowData;
		    }
		return null;
		}
		
        /// <summary>
        /// Reflective scan; for example, Get("skillID", 10) returns the first row in file order
        /// whose skillID is 10.
        /// </summary>
        public static ConfSkillBloodBall Get(string propertyName, object propertyValue)
        {
            var dclType = typeof(ConfSkillBloodBall);
            var propertyInfo = dclType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
                propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
            if (propertyInfo != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (propertyInfo.GetValue(array[i], null).Equals(propertyValue))
                        return array[i];
                }
            }
            return null;
        }
		/// <summary>
		/// Rows in file order, shared with dict.
		/// </summary>
		public static List<ConfSkillBloodBall> array = new List<ConfSkillBloodBall>();
		/// <summary>
		/// Keyed by the pair (skillID, sn), compared through SoltaDor.KeyComparer; without it a
		/// freshly built key array would never match a stored one.
		/// </summary>
		static Dictionary<int[], ConfSkillBloodBall> dict = new Dictionary<int[], ConfSkillBloodBall>(new SoltaDor.KeyComparer());
		}
