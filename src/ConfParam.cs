/// <summary>
/// Holds one parameter row made of two strings, sn and value. The loaded table is kept in a public
/// list in file order and in a private dictionary keyed by sn. LoadAsset and LoadAssetAsync both
/// feed the loaded TextAsset into OnLoadObject, which reads an Int32 count and then calls Read once
/// per row.
/// </summary>
public class ConfParam
{
	public string sn { get { return _sn; } }
	public string value { get { return _value; } }
    private string _sn;
	private string _value;

    private void Read(System.IO.BinaryReader reader)
	{
		// Each field is a length-prefixed string from BinaryReader.ReadString, read key first and
		// value second, matching the stored row layout.
		_sn = reader.ReadString();
		_value = reader.ReadString();
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "Param", false);
		ConfParam.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfParam.s_loadObjectCallback == null)
			ConfParam.s_loadObjectCallback = new UniCore.ObjectCallback (ConfParam.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "Param", ConfParam.s_loadObjectCallback, null, false);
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
		ConfParam.array.Clear ();
		ConfParam.dict.Clear ();
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfParam item = new ConfParam();
			item.Read(reader);
			ConfParam.array.Add(item);
			ConfParam.dict.Add(item.sn, item);
		}
	}

    /// <summary>
    /// Uses an exact, case-sensitive key match through the dictionary and returns null when no row
    /// has that sn.
    /// </summary>
    public static ConfParam Get(string id)
	{
		ConfParam item;
        if (ConfParam.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    public static ConfParam Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfParam);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// Both properties are strings here, so a non-string argument is converted with
		// Convert.ChangeType; Get("value", 5) therefore compares against "5".
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfParam.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfParam.array[i], null).Equals(propertyValue))
					return ConfParam.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfParam> array = new System.Collections.Generic.List<ConfParam>();
    private static System.Collections.Generic.Dictionary<string, ConfParam> dict = new System.Collections.Generic.Dictionary<string, ConfParam>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
