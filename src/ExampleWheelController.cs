using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raising the spin cap lets the wheel reach higher speeds. The motion amount below is a
        // fraction of this cap, so changing the cap rescales the shader value.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0, 0), ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0, 0), ForceMode.Acceleration);

        // Pass the rotation amount to the renderer so it can adjust the motion vectors
        // Ideally this work would be moved to the renderer so you wouldn't have to manage
        // your update cycles carefully across multiple scripts/
        float motionAmount = -m_Rigidbody.angularVelocity.x / m_Rigidbody.maxAngularVelocity;
        // Up arrow drives angularVelocity.x negative, which gives a positive amount. An x of -10
        // gives 0.1, while -50 gives 0.5 and is clamped to 0.25.
        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
    }
}
