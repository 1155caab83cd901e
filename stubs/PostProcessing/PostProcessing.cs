// Stand-in for Unity's post-processing stack (v1): the behaviour, profile and models as plain holders of settings; nothing is drawn.
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public abstract class PostProcessingModel
    {
        [SerializeField]
        private bool m_Enabled;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    [Serializable]
    public class DepthOfFieldModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            public float focusDistance;
            public float aperture;
            public float focalLength;

            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        focusDistance = 10f,
                        aperture = 5.6f,
                        focalLength = 50f
                    };
                }
            }
        }

        [SerializeField]
        private Settings m_Settings = Settings.defaultSettings;

        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }
    }

    public partial class VignetteModel
    {
        public enum Mode
        {
            Classic,
            Masked,
        }

        public partial struct Settings
        {
            public Mode mode;
            public Color color;
            public Vector2 center;
            public float intensity;
            public float smoothness;
            public float roundness;
            public Texture mask;
            public float opacity;
            public bool rounded;
        }
    }

    /// <summary>The settings of every effect of a camera.</summary>
    public class PostProcessingProfile
    {
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
    }

    /// <summary>Applies its profile to the camera it sits on (drawing is a no-op; only the settings are kept).</summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile = new PostProcessingProfile();
    }
}
