/// <summary>
/// Holds one quest row keyed by an integer sn. A row covers type and finish type, a localized name,
/// a level limit, order, linked npc and follow-up numbers, and three arrays. OnLoadObject is the
/// parse step behind both LoadAsset and LoadAssetAsync: it clears the static list and dictionary,
/// reads an Int32 count and calls Read once per row. Lookups use Get by sn, or Get by a reflected
/// public property. Nothing here links followUp or npc to other rows; they are plain integers read
/// from the table.
/// </summary>
public class ConfQuest
{
	public int sn { get { return _sn; } }
	public int type { get { return _type; } }
	public int finishType { get { return _finishType; } }
	public int icon { get { return _icon; } }
	public string name { get { return _name; } }
	public string desc { get { return _desc; } }
	public int levelLimit { get { return _levelLimit; } }
	public int order { get { return _order; } }
	public int npc { get { return _npc; } }
	public int followUp { get { return _followUp; } }
	public int[] customId { get { return _customId; } }
	public int[] task { get { return _task; } }
	public string[] reward { get { return _reward; } }
	public bool isQuestFinish { get { return _isQuestFinish; } }
	public bool isToCamp { get { return _isToCamp; } }
    private int _sn;
	private int _type;
	private int _finishType;
	private int _icon;
	private string _name;
	private string _desc;
	private int _levelLimit;
	private int _order;
	private int _npc;
	private int _followUp;
	private int[] _customId;
	private int[] _task;
	private string[] _reward;
	private bool _isQuestFinish;
	private bool _isToCamp;

    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_type = reader.ReadInt32();
		_finishType = reader.ReadInt32();
		_icon = reader.ReadInt32();
		// Only name is chosen by locale. All pairs are read, and the value whose key IsEqual
		// matches GetLocale() is kept; otherwise the name stays empty.
		_name = string.Empty;
		int nName = reader.ReadInt16();
		for (int indexName = 0; indexName < nName; indexName++) {
			string keyName = reader.ReadString();
			string valueName = reader.ReadString();
			if (UniCore.EnumUtils.IsEqual(keyName, UniCore.Localization.GetLocale())) {
				_name = valueName;
			}
		}
		_desc = reader.ReadString();
		_levelLimit = reader.ReadInt32();
		_order = reader.ReadInt32();
		_npc = reader.ReadInt32();
		_followUp = reader.ReadInt32();
		// customId, task and reward each have their own Int16 length prefix and are read in that
		// order. reward holds strings; the other two hold Int32 values.
		int lenCustomId = reader.ReadInt16();
		_customId = new int[lenCustomId];
		for (int indexCustomId = 0; indexCustomId < lenCustomId; indexCustomId++) {
			_customId[indexCustomId] = reader.ReadInt32();
		}
		int lenTask = reader.ReadInt16();
		_task = new int[lenTask];
		for (int indexTask = 0; indexTask < lenTask; indexTask++) {
			_task[indexTask] = reader.ReadInt32();
		}
		int lenReward = reader.ReadInt16();
		_reward = new string[lenReward];
		for (int indexReward = 0; indexReward < lenReward; indexReward++) {
			_reward[indexReward] = reader.ReadString();
		}
		// Two trailing booleans, one byte each via ReadBoolean, close the row, and the next row
		// starts right after them.
		_isQuestFinish = reader.ReadBoolean();
		_isToCamp = reader.ReadBoolean();
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "Quest", false);
		ConfQuest.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfQuest.s_loadObjectCallback == null)
			ConfQuest.s_loadObjectCallback = new UniCore.ObjectCallback (ConfQuest.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "Quest", ConfQuest.s_loadObjectCallback, null, false);
	}
	
	private static void OnLoadObject (string name, UnityEngine.Object obj, object callbackData)
	{
		UnityEngine.TextAsset textAsset = obj as UnityEngine.TextAsset;
		if (textAsset == null) {
			UniCore.Log.Asset.Error ("text asset is null");
			return;
		}
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(textAsset.bytes);
		System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream);
		ConfQuest.array.Clear ();
		ConfQuest.dict.Clear ();
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfQuest item = new ConfQuest();
			item.Read(reader);
			ConfQuest.array.Add(item);
			// A repeated sn makes Dictionary.Add throw after the row is already in array.
			ConfQuest.dict.Add(item.sn, item);
		}
	}

    /// <summary>
    /// Looks up the row by sn in constant time and returns null when the sn is absent or nothing is
    /// loaded.
    /// </summary>
    public static ConfQuest Get(int id)
	{
		ConfQuest item;
        if (ConfQuest.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    public static ConfQuest Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfQuest);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// A string such as "7" passed for levelLimit is converted to 7 before comparing. A value
		// that cannot be converted makes ChangeType throw.
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfQuest.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfQuest.array[i], null).Equals(propertyValue))
					return ConfQuest.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfQuest> array = new System.Collections.Generic.List<ConfQuest>();
    private static System.Collections.Generic.Dictionary<int, ConfQuest> dict = new System.Collections.Generic.Dictionary<int, ConfQuest>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
