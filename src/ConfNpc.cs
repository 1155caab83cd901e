/// <summary>
/// Holds one row of NPC configuration read from a binary table and keeps the whole table in two
/// static collections: a public list in file order and a private dictionary keyed by sn. Both
/// LoadAsset and LoadAssetAsync pass the loaded object to OnLoadObject. OnLoadObject clears the
/// collections, reads an Int32 record count and calls Read once per record on one shared
/// BinaryReader. Read must consume exactly one record in the stored field order, because the next
/// record starts where it stops. Rows are looked up by sn through the dictionary, or by a reflected
/// public property compared against a value.
/// </summary>
public class ConfNpc
{
	public int sn { get { return _sn; } }
	public string name { get { return _name; } }
	public string title { get { return _title; } }
	public int dialogPosition { get { return _dialogPosition; } }
	public int modelSn { get { return _modelSn; } }
    public string modelNameInScene { get { return _modelNameInScene; } }
    public int npcType { get { return _npcType; } }
	public int npcValue { get { return _npcValue; } }
	public int[] npcValue2 { get { return _npcValue2; } }
	public string[] position { get { return _position; } }
	public int[] rotation { get { return _rotation; } }
	public int[] story { get { return _story; } }
	public bool showName { get { return _showName; } }
	public int interactiveRange { get { return _interactiveRange; } }
	public string NpcIcon { get { return _NpcIcon; } }
    private int _sn;
	private string _name;
	private string _title;
	private int _dialogPosition;
	private int _modelSn;
    private string _modelNameInScene;
    private int _npcType;
	private int _npcValue;
	private int[] _npcValue2;
	private string[] _position;
	private int[] _rotation;
	private int[] _story;
	private bool _showName;
	private int _interactiveRange;
	private string _NpcIcon;

    /// <summary>
    /// Reads fields strictly in stored order. The localized name and title blocks each start with
    /// an Int16 count of key/value string pairs. Each array has its own Int16 length prefix, so no
    /// array can hold more than 32767 entries.
    /// </summary>
    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_name = string.Empty;
		// Every pair is read so the stream stays aligned, but only the value whose key IsEqual
		// matches GetLocale() is kept. With pairs (a,"X") and (b,"Y") and the locale matching b,
		// _name ends as "Y". If no key matches, the name stays empty; if several match, the last
		// one wins.
		int nName = reader.ReadInt16();
		for (int indexName = 0; indexName < nName; indexName++) {
			string keyName = reader.ReadString();
			string valueName = reader.ReadString();
			if (UniCore.EnumUtils.IsEqual(keyName, UniCore.Localization.GetLocale())) {
				_name = valueName;
			}
		}
		_title = string.Empty;
		int nTitle = reader.ReadInt16();
		for (int indexTitle = 0; indexTitle < nTitle; indexTitle++) {
			string keyTitle = reader.ReadString();
			string valueTitle = reader.ReadString();
			if (UniCore.EnumUtils.IsEqual(keyTitle, UniCore.Localization.GetLocale())) {
				_title = valueTitle;
			}
		}
		_dialogPosition = reader.ReadInt32();
		_modelSn = reader.ReadInt32();
        _modelNameInScene = reader.ReadString();
        _npcType = reader.ReadInt32();
		_npcValue = reader.ReadInt32();
		int lenNpcValue2 = reader.ReadInt16();
		_npcValue2 = new int[lenNpcValue2];
		for (int indexNpcValue2 = 0; indexNpcValue2 < lenNpcValue2; indexNpcValue2++) {
			_npcValue2[indexNpcValue2] = reader.ReadInt32();
		}
		int lenPosition = reader.ReadInt16();
		_position = new string[lenPosition];
		for (int indexPosition = 0; indexPosition < lenPosition; indexPosition++) {
			_position[indexPosition] = reader.ReadString();
		}
		int lenRotation = reader.ReadInt16();
		_rotation = new int[lenRotation];
		for (int indexRotation = 0; indexRotation < lenRotation; indexRotation++) {
			_rotation[indexRotation] = reader.ReadInt32();
		}
		int lenStory = reader.ReadInt16();
		_story = new int[lenStory];
		for (int indexStory = 0; indexStory < lenStory; indexStory++) {
			_story[indexStory] = reader.ReadInt32();
		}
		_showName = reader.ReadBoolean();
		_interactiveRange = reader.ReadInt32();
		_NpcIcon = reader.ReadString();
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "Npc", false);
		// The returned object goes straight into OnLoadObject, so on success the table is filled
		// before this method returns.
		ConfNpc.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		// The delegate is built once and kept in s_loadObjectCallback, so later async loads reuse
		// the same callback instance.
		if (ConfNpc.s_loadObjectCallback == null)
			ConfNpc.s_loadObjectCallback = new UniCore.ObjectCallback (ConfNpc.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "Npc", ConfNpc.s_loadObjectCallback, null, false);
	}
	
	private static void OnLoadObject (string name, UnityEngine.Object obj, object callbackData)
	{
		UnityEngine.TextAsset textAsset = obj as UnityEngine.TextAsset;
		// A missing or non-text asset is logged and the method returns before anything is cleared,
		// so previously loaded rows stay in place.
		if (textAsset == null) {
			UniCore.Log.Asset.Error ("text asset is null");
			return;
		}
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(textAsset.bytes);
		System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream);
		// Clearing first makes a reload replace the table instead of appending to it.
		ConfNpc.array.Clear ();
		ConfNpc.dict.Clear ();
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfNpc item = new ConfNpc();
			item.Read(reader);
			ConfNpc.array.Add(item);
			// Dictionary.Add throws on a repeated sn. The row has already been added to array, so
			// the load stops with array one entry ahead of dict.
			ConfNpc.dict.Add(item.sn, item);
		}
	}

    public static ConfNpc Get(int id)
	{
		ConfNpc item;
        if (ConfNpc.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    public static ConfNpc Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfNpc);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// Converts the value to the property's type before comparing, so Get("sn", "12") turns
		// "12" into 12. When the property exists, a null value throws at GetType.
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfNpc.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfNpc.array[i], null).Equals(propertyValue))
					return ConfNpc.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfNpc> array = new System.Collections.Generic.List<ConfNpc>();
    private static System.Collections.Generic.Dictionary<int, ConfNpc> dict = new System.Collections.Generic.Dictionary<int, ConfNpc>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
