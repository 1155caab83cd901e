/// <summary>
/// Holds one public scene row: an integer sn, a locale-selected name, three integers and an integer
/// array named npc. The static list keeps rows in file order, and the private dictionary indexes
/// them by sn. Both are filled only by OnLoadObject, which LoadAsset calls directly and
/// LoadAssetAsync registers as its callback. Read parses one row at the current position of the
/// shared BinaryReader, so its read order must match the table layout.
/// </summary>
public class ConfPublicScene
{
	public int sn { get { return _sn; } }
	public string name { get { return _name; } }
	public int type { get { return _type; } }
	public int mapSn { get { return _mapSn; } }
	public int randomRep { get { return _randomRep; } }
	public int[] npc { get { return _npc; } }
    private int _sn;
	private string _name;
	private int _type;
	private int _mapSn;
	private int _randomRep;
	private int[] _npc;

    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_name = string.Empty;
		// Reads every name pair to keep the stream aligned and keeps the value whose key IsEqual
		// matches GetLocale(). With no match, the name stays empty.
		int nName = reader.ReadInt16();
		for (int indexName = 0; indexName < nName; indexName++) {
			string keyName = reader.ReadString();
			string valueName = reader.ReadString();
			if (UniCore.EnumUtils.IsEqual(keyName, UniCore.Localization.GetLocale())) {
				_name = valueName;
			}
		}
		_type = reader.ReadInt32();
		_mapSn = reader.ReadInt32();
		_randomRep = reader.ReadInt32();
		// npc has an Int16 length prefix, so it holds at most 32767 entries; zero gives an empty
		// array.
		int lenNpc = reader.ReadInt16();
		_npc = new int[lenNpc];
		for (int indexNpc = 0; indexNpc < lenNpc; indexNpc++) {
			_npc[indexNpc] = reader.ReadInt32();
		}
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "PublicScene", false);
		ConfPublicScene.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfPublicScene.s_loadObjectCallback == null)
			ConfPublicScene.s_loadObjectCallback = new UniCore.ObjectCallback (ConfPublicScene.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "PublicScene", ConfPublicScene.s_loadObjectCallback, null, false);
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
		ConfPublicScene.array.Clear ();
		ConfPublicScene.dict.Clear ();
		// The row count is an Int32 read once at the start of the asset.
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfPublicScene item = new ConfPublicScene();
			item.Read(reader);
			ConfPublicScene.array.Add(item);
			ConfPublicScene.dict.Add(item.sn, item);
		}
	}

    public static ConfPublicScene Get(int id)
	{
		ConfPublicScene item;
        if (ConfPublicScene.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    /// <summary>
    /// Returns the first match in file order, or null. For array properties such as npc, Equals
    /// compares references, so only the stored array instance itself would match.
    /// </summary>
    public static ConfPublicScene Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfPublicScene);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfPublicScene.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfPublicScene.array[i], null).Equals(propertyValue))
					return ConfPublicScene.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfPublicScene> array = new System.Collections.Generic.List<ConfPublicScene>();
    private static System.Collections.Generic.Dictionary<int, ConfPublicScene> dict = new System.Collections.Generic.Dictionary<int, ConfPublicScene>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
