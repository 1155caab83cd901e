/// <summary>
/// Empty MonoBehaviour with no members, so it adds no behaviour.
/// </summary>
public class T4MPartSC : UnityEngine.MonoBehaviour {
}
