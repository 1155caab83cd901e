using UnityEngine;

/// <summary>
/// Bubble layout state of ChatData: the largest bubble, the size and the position of the one being
/// laid out.
/// </summary>
public partial class ChatData
{
    private Vector2 _ChatTextSize;
    private Vector2 _imagSize;
    private Vector2 _pos;
}
