/*
 * Drives a test character from a virtual joystick and touch swipes, and shows a frame-rate
 * counter. Joystick start and end events switch between the run and stand animations, and move
 * events push the CharacterController along a camera-relative ground direction. Horizontal swipes
 * turn the main camera's yaw, unless the swipe began over a UI element. In a create-role scene no
 * input or camera hookup is made, but the shadow setup still follows the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UniCore;

public class TestUI : MonoBehaviour
{
    public Joystick m_joystick;
    public CharacterController m_player;

    [Header("创角场景")]
    public bool m_isCreateRoleScene;

    public float m_speed = 6;

    [Header("偏航速度")]
    public float m_yawAngleDelta = 1;
    
    private bool m_blockUI;
    
    private float m_lastTime;
    private int m_lastFrame;
    private int m_fps;

    void Start()
    {
        if(!m_isCreateRoleScene)
        {
            if (m_joystick != null)
            {
                m_joystick.OnMoveStart += OnMoveStart;
                m_joystick.OnMove += OnMove;
                m_joystick.OnMoveEnd += OnMoveEnd;
            }

            // These handlers are on static events, so OnDestroy removes them to stop a destroyed
            // object from being called back; the joystick handlers are not removed there.
            TouchInput.OnSwipeStart += OnSwipeStart;
            TouchInput.OnSwipe += OnSwipe;

            m_lastTime = Time.realtimeSinceStartup;
            m_lastFrame = Time.frameCount;
            
            SoltaDor.GameCamera tpsCamera = Camera.main.GetComponent<SoltaDor.GameCamera>();
            if (tpsCamera != null)
            {
                tpsCamera.targetTransform = m_player.transform;
            }
        }

        SoltaDor.ShadowSetting ss = GameObject.FindObjectOfType<SoltaDor.ShadowSetting>();
        if(ss != null)
        {
            ss.InitShadowmap();
            // m_player is dereferenced here without a check, so it must be assigned in every scene
            // that has a ShadowSetting.
            ss.TargetTransform = m_player.transform;
        }
    }

    private void OnDestroy()
    {
        TouchInput.OnSwipeStart -= OnSwipeStart;
        TouchInput.OnSwipe -= OnSwipe;
    }

    private void Update()
    {
        float curTime = Time.realtimeSinceStartup;
        if(curTime - m_lastTime >= 0.1f)
        {
            // Frames counted over at least 0.1 s real time, truncated to int: 7 frames in 0.11 s
            // gives 63.
            m_fps = (int)((Time.frameCount - m_lastFrame) / (curTime - m_lastTime));
            m_lastTime = curTime;
            m_lastFrame = Time.frameCount;
        }
    }

    private void OnGUI()
    {
        GUIStyle gs = new GUIStyle("box");
        gs.fontSize = 24;

        GUILayout.Label("fps:" + m_fps, gs);
    }

    void OnMoveStart()
    {
        if (m_player != null)
        {
            PlayableAnimation p = m_player.GetComponent<PlayableAnimation>();
            if (p != null)
            {
                p.PlayAnimation("run", 1f, true, true, 0.1f);
            }
        }
    }

    void OnMove(float x, float z)
    {
        if (Camera.main == null)
        {
            return;
        }

        Vector3 dir = new Vector3(x, 0, z);
        // Axes are turned from camera space into world space, then y is dropped and the vector
        // renormalized so camera pitch does not shorten the ground step.
        dir = Camera.main.transform.TransformDirection(dir);
        dir.y = 0;
        dir.Normalize();

        if (m_player != null)
        {
            m_player.SimpleMove(dir * m_speed);
            m_player.transform.forward = dir;
        }
    }

    void OnMoveEnd()
    {
        if (m_player != null)
        {
            PlayableAnimation p = m_player.GetComponent<PlayableAnimation>();
            if (p != null)
            {
                p.PlayAnimation("stand", 1f, true, true, 0.1f);
            }
        }
    }

    void OnSwipeStart(int fingerIndex, Vector2 startPosition, Vector2 position, TouchInput.SwipeType swipe, float swipeLength, Vector2 swipeVector)
    {
        if(Input.touchSupported)
        {
            // The flag is taken once at swipe start, and OnSwipe checks it, so a swipe that began
            // on UI never turns the camera.
            m_blockUI = EventSystem.current.IsPointerOverGameObject(fingerIndex);
        }
        else
        {
            m_blockUI = EventSystem.current.IsPointerOverGameObject();
        }
    }

    void OnSwipe(int fingerIndex, Vector2 startPosition, Vector2 position, TouchInput.SwipeType swipe, float swipeLength, Vector2 swipeVector)
    {
        if (m_blockUI)
        {
            return;
        }

        if (Camera.main == null)
        {
            return;
        }

        SoltaDor.GameCamera cameraScript = Camera.main.GetComponent<SoltaDor.GameCamera>();
        if(cameraScript == null)
        {
            return;
        }
                
        // A swipe vector with x = 10 and delta 1 lowers the yaw by 10.
        float yawAngle = swipeVector.x * m_yawAngleDelta;
        cameraScript.yawAngle -= yawAngle;
    }
}
