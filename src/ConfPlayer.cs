/// <summary>
/// Holds one player configuration row keyed by an integer sn and keeps the loaded table statically,
/// both in file order and by sn. OnLoadObject is the single parse path used by LoadAsset and
/// LoadAssetAsync: it reads an Int32 count and calls Read for each row on one BinaryReader. Read
/// must keep the stored field order, since each row begins where the previous one ended.
/// </summary>
public class ConfPlayer
{
	public int sn { get { return _sn; } }
	public int sex { get { return _sex; } }
	public int modelSn { get { return _modelSn; } }
	public int icon { get { return _icon; } }
	public string[] propName { get { return _propName; } }
	public int[] propValue { get { return _propValue; } }
    private int _sn;
	private int _sex;
	private int _modelSn;
	private int _icon;
	private string[] _propName;
	private int[] _propValue;

    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_sex = reader.ReadInt32();
		_modelSn = reader.ReadInt32();
		_icon = reader.ReadInt32();
		// propName and propValue each carry their own Int16 length prefix. They are read
		// independently, and nothing here requires the two lengths to match.
		int lenPropName = reader.ReadInt16();
		_propName = new string[lenPropName];
		for (int indexPropName = 0; indexPropName < lenPropName; indexPropName++) {
			_propName[indexPropName] = reader.ReadString();
		}
		int lenPropValue = reader.ReadInt16();
		_propValue = new int[lenPropValue];
		for (int indexPropValue = 0; indexPropValue < lenPropValue; indexPropValue++) {
			_propValue[indexPropValue] = reader.ReadInt32();
		}
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "Player", false);
		ConfPlayer.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfPlayer.s_loadObjectCallback == null)
			ConfPlayer.s_loadObjectCallback = new UniCore.ObjectCallback (ConfPlayer.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "Player", ConfPlayer.s_loadObjectCallback, null, false);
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
		ConfPlayer.array.Clear ();
		ConfPlayer.dict.Clear ();
		// A count of zero leaves both collections empty after the clear.
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfPlayer item = new ConfPlayer();
			item.Read(reader);
			ConfPlayer.array.Add(item);
			ConfPlayer.dict.Add(item.sn, item);
		}
	}

    public static ConfPlayer Get(int id)
	{
		ConfPlayer item;
        if (ConfPlayer.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    /// <summary>
    /// Scans array in file order and returns the first row whose property equals the value.
    /// Array-typed properties such as propValue compare by reference, so a newly built array never
    /// matches.
    /// </summary>
    public static ConfPlayer Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfPlayer);
		// GetProperty here is case-sensitive and finds public instance properties only. An unknown
		// name yields null, and the method then returns null.
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfPlayer.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfPlayer.array[i], null).Equals(propertyValue))
					return ConfPlayer.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfPlayer> array = new System.Collections.Generic.List<ConfPlayer>();
    private static System.Collections.Generic.Dictionary<int, ConfPlayer> dict = new System.Collections.Generic.Dictionary<int, ConfPlayer>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
