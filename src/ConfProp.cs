/// <summary>
/// Holds one prop row keyed by a string sn, with a locale-selected name, an icon, a visibility flag
/// and a description. OnLoadObject is called from both LoadAsset and LoadAssetAsync. It clears the
/// static list and dictionary, reads an Int32 count and calls Read for each row, adding every row
/// to both collections. Only name is localized; desc is a single plain string.
/// </summary>
public class ConfProp
{
	public string sn { get { return _sn; } }
	public string name { get { return _name; } }
	public string icon { get { return _icon; } }
	public bool isShow { get { return _isShow; } }
	public string desc { get { return _desc; } }
    private string _sn;
	private string _name;
	private string _icon;
	private bool _isShow;
	private string _desc;

    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadString();
		_name = string.Empty;
		// The name block is an Int16 count of key/value pairs. Each pair is always read, and the
		// value is kept only when IsEqual matches its key to GetLocale(). The last match wins, and
		// with no match the name is an empty string.
		int nName = reader.ReadInt16();
		for (int indexName = 0; indexName < nName; indexName++) {
			string keyName = reader.ReadString();
			string valueName = reader.ReadString();
			if (UniCore.EnumUtils.IsEqual(keyName, UniCore.Localization.GetLocale())) {
				_name = valueName;
			}
		}
		_icon = reader.ReadString();
		_isShow = reader.ReadBoolean();
		_desc = reader.ReadString();
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "Prop", false);
		ConfProp.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfProp.s_loadObjectCallback == null)
			ConfProp.s_loadObjectCallback = new UniCore.ObjectCallback (ConfProp.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "Prop", ConfProp.s_loadObjectCallback, null, false);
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
		ConfProp.array.Clear ();
		ConfProp.dict.Clear ();
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfProp item = new ConfProp();
			item.Read(reader);
			ConfProp.array.Add(item);
			// Keys come from ReadString, so they are never null, but a repeated sn makes
			// Dictionary.Add throw and ends the load partway.
			ConfProp.dict.Add(item.sn, item);
		}
	}

    /// <summary>
    /// Matches the whole key exactly and returns null when it is absent.
    /// </summary>
    public static ConfProp Get(string id)
	{
		ConfProp item;
        if (ConfProp.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    public static ConfProp Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfProp);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// When the property exists, a null propertyValue throws at GetType.
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfProp.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfProp.array[i], null).Equals(propertyValue))
					return ConfProp.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfProp> array = new System.Collections.Generic.List<ConfProp>();
    private static System.Collections.Generic.Dictionary<string, ConfProp> dict = new System.Collections.Generic.Dictionary<string, ConfProp>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
