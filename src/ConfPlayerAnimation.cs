/// <summary>
/// Holds, per integer sn, a set of string fields named after player animation states, read from the
/// PlayerAnimation binary table. OnLoadObject is reached from either LoadAsset or LoadAssetAsync.
/// It clears the static list and dictionary, reads an Int32 row count, and has Read fill one
/// instance per row. Read's sequence of string reads is the row format itself; its only
/// variable-length part is skills, which sits between hit and revive. Rows are then found by sn
/// through the dictionary, or by any public property through reflection.
/// </summary>
public class ConfPlayerAnimation
{
	public int sn { get { return _sn; } }
	public string stand { get { return _stand; } }
	public string runForward { get { return _runForward; } }
	public string attackStand { get { return _attackStand; } }
	public string attackRun { get { return _attackRun; } }
	public string attackIdle { get { return _attackIdle; } }
	public string finishAttack { get { return _finishAttack; } }
	public string die { get { return _die; } }
	public string hit { get { return _hit; } }
	public string[] skills { get { return _skills; } }
	public string revive { get { return _revive; } }
	public string victory { get { return _victory; } }
	public string runBack { get { return _runBack; } }
	public string runLeft { get { return _runLeft; } }
	public string runRight { get { return _runRight; } }
	public string showWeapon { get { return _showWeapon; } }
	public string hideWeapon { get { return _hideWeapon; } }
    private int _sn;
	private string _stand;
	private string _runForward;
	private string _attackStand;
	private string _attackRun;
	private string _attackIdle;
	private string _finishAttack;
	private string _die;
	private string _hit;
	private string[] _skills;
	private string _revive;
	private string _victory;
	private string _runBack;
	private string _runLeft;
	private string _runRight;
	private string _showWeapon;
	private string _hideWeapon;

    /// <summary>
    /// Every scalar here is a length-prefixed string, so moving or inserting a read shifts all
    /// later fields and rows. An empty string still takes its one-byte length prefix.
    /// </summary>
    private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_stand = reader.ReadString();
		_runForward = reader.ReadString();
		_attackStand = reader.ReadString();
		_attackRun = reader.ReadString();
		_attackIdle = reader.ReadString();
		_finishAttack = reader.ReadString();
		_die = reader.ReadString();
		_hit = reader.ReadString();
		// skills is an Int16-counted array read between hit and revive; a count of 0 yields an
		// empty, non-null array.
		int lenSkills = reader.ReadInt16();
		_skills = new string[lenSkills];
		for (int indexSkills = 0; indexSkills < lenSkills; indexSkills++) {
			_skills[indexSkills] = reader.ReadString();
		}
		_revive = reader.ReadString();
		_victory = reader.ReadString();
		_runBack = reader.ReadString();
		_runLeft = reader.ReadString();
		_runRight = reader.ReadString();
		_showWeapon = reader.ReadString();
		_hideWeapon = reader.ReadString();
	}

    public static void LoadAsset()
    {
        UnityEngine.Object obj = UniCore.AssetLoader.LoadAsset ("config.bundle", "PlayerAnimation", false);
		// Runs the same parse as the async path, directly on the returned object.
		ConfPlayerAnimation.OnLoadObject (null, obj, null);
	}

    public static void LoadAssetAsync()
	{
		if (ConfPlayerAnimation.s_loadObjectCallback == null)
			ConfPlayerAnimation.s_loadObjectCallback = new UniCore.ObjectCallback (ConfPlayerAnimation.OnLoadObject);
		UniCore.AssetLoader.LoadAssetAsync ("config.bundle", "PlayerAnimation", ConfPlayerAnimation.s_loadObjectCallback, null, false);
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
		// Clears before reading so that a reload replaces the earlier rows.
		ConfPlayerAnimation.array.Clear ();
		ConfPlayerAnimation.dict.Clear ();
		int count = reader.ReadInt32();
		for(int i=0; i<count; ++i){
            ConfPlayerAnimation item = new ConfPlayerAnimation();
			item.Read(reader);
			ConfPlayerAnimation.array.Add(item);
			ConfPlayerAnimation.dict.Add(item.sn, item);
		}
	}

    /// <summary>
    /// Looks up the row by sn in the dictionary and returns null for an sn not in the loaded table,
    /// including before any load.
    /// </summary>
    public static ConfPlayerAnimation Get(int id)
	{
		ConfPlayerAnimation item;
        if (ConfPlayerAnimation.dict.TryGetValue(id, out item))
            return item;
        return null;
	}

    public static ConfPlayerAnimation Get(string propertyName, object propertyValue)
	{
        System.Type type = typeof(ConfPlayerAnimation);
		System.Reflection.PropertyInfo propertyInfo = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// When the argument's type differs, Convert.ChangeType converts it. For example, Get("sn",
		// 3L) turns the long 3 into the int 3, so Equals on the boxed Int32 can succeed.
		if(propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
			propertyValue = System.Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
		if( propertyInfo != null)
		{
			for (int i = 0; i < ConfPlayerAnimation.array.Count; ++i)
			{
				if (propertyInfo.GetValue(ConfPlayerAnimation.array[i], null).Equals(propertyValue))
					return ConfPlayerAnimation.array[i];
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfPlayerAnimation> array = new System.Collections.Generic.List<ConfPlayerAnimation>();
    private static System.Collections.Generic.Dictionary<int, ConfPlayerAnimation> dict = new System.Collections.Generic.Dictionary<int, ConfPlayerAnimation>();
	private static UniCore.ObjectCallback s_loadObjectCallback;
}
