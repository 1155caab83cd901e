/*
 * Moves a CharacterController with W/A/S/D along the main camera's flattened view directions and
 * turns it with Q/E. It also keeps that camera aimed at the character from a set distance. Start
 * caches the controller and camera and places the camera once. Update re-places the camera only
 * when distance changes, then applies at most one key per frame.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public partial class CharacterMove : MonoBehaviour
{
    public CharacterController control;
    public float speed = 6f;
    public float distance = 30f;
    public Vector3 offset = Vector3.zero;

    /// <summary>
    /// Last distance applied to the camera; comparing against it lets an Inspector edit of distance
    /// re-place the camera without doing so every frame.
    /// </summary>
    private float lastDistance;
    private Camera m_camera;

    void Start()
    {
        control = gameObject.GetComponent<CharacterController>();
        m_camera = Camera.main;
        lastDistance = distance;
        UpdateCameraTransform();
    }

    void UpdateCameraTransform()
    {
        if (m_camera != null)
        {
            Vector3 lookPoint = transform.position + offset;
            m_camera.transform.LookAt(lookPoint);
            // Backs the camera away along its own forward after LookAt, so the look point sits
            // distance units ahead; e.g. distance 30 puts the camera 30 units from
            // transform.position + offset.
            m_camera.transform.position = lookPoint - m_camera.transform.forward * distance;
        }
    }

    void Update()
    {
        if (control == null || m_camera == null)
            return;

        if (distance != lastDistance)
        {
            lastDistance = distance;
            UpdateCameraTransform();
        }

        // Keys are checked in the order W, S, A, D, Q, E, and only the first held key acts.
        if (Input.GetKey(KeyCode.W))
        {
            Vector3 dir = m_camera.transform.forward;
            // Zeroing y keeps motion horizontal; a camera looking straight down leaves a zero
            // vector, so Normalize gives zero and the character does not move.
            dir.y = 0;
            dir.Normalize();
            control.SimpleMove(dir * speed);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            Vector3 dir = -m_camera.transform.forward;
            dir.y = 0;
            dir.Normalize();
            control.SimpleMove(dir * speed);
        }
        else if (Input.GetKey(KeyCode.A))
        {
            Vector3 dir = -m_camera.transform.right;
            dir.y = 0;
            dir.Normalize();
            control.SimpleMove(dir * speed);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            Vector3 dir = m_camera.transform.right;
            dir.y = 0;
            dir.Normalize();
            control.SimpleMove(dir * speed);
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            Vector3 euler = transform.rotation.eulerAngles;
            // Turns one degree per frame, so the turn rate scales with frame rate.
            euler.y -= 1f;
            transform.rotation = Quaternion.Euler(euler);
        }
        else if (Input.GetKey(KeyCode.E))
        {
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y += 1f;
            transform.rotation = Quaternion.Euler(euler);
        }
    }
}
