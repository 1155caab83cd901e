namespace UniCore
{
    /// <summary>
    /// Called when an asset load ends: the asset name, the asset (null when it was not found) and
    /// the data passed with the request.
    /// </summary>
    public delegate void ObjectCallback(string name, UnityEngine.Object obj, object callbackData);
}
