/*
 * Captures the object's local position, rotation and scale once in Awake, in edit mode as well as
 * in play, alongside three lock flags.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LockTransform : MonoBehaviour
{
    public bool m_lockPosition = true;
    public bool m_lockRotation = true;
    public bool m_lockScale = true;

    private Transform m_trans;
    private Vector3 m_position;
    private Quaternion m_rotation;
    private Vector3 m_scale;

    void Awake()
    {
        m_trans = base.transform;
        m_position = m_trans.localPosition;
        m_rotation = m_trans.localRotation;
        m_scale = m_trans.localScale;
    }
}
