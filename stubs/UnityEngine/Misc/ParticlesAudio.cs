// Stand-in for ParticleSystem and Unity's audio (AudioSource, AudioClip): no particles or sound, only the play state and settings are held.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>Shape settings, written through to the particle system.</summary>
        public struct ShapeModule
        {
            internal ParticleSystem m_System;

            public float radius
            {
                get { return m_System.m_ShapeRadius; }
                set { m_System.m_ShapeRadius = value; }
            }

            public float radiusThickness
            {
                get { return m_System.m_ShapeRadiusThickness; }
                set { m_System.m_ShapeRadiusThickness = value; }
            }
        }

        [System.NonSerialized] private bool m_Playing;
        [SerializeField] internal float m_ShapeRadius = 1f;
        [SerializeField] internal float m_ShapeRadiusThickness = 1f;

        public ShapeModule shape { get { return new ShapeModule { m_System = this }; } }

        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }

        public void Play()
        {
            m_Playing = true;
        }

        public void Stop()
        {
            // isStopped turns true at once here; in Unity, Stop by default only halts emission,
            // and isStopped waits for the live particles to die.
            m_Playing = false;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        [System.NonSerialized] private bool m_Playing;

        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1f;
        [field: SerializeField] public bool loop { get; set; }
        public bool isPlaying { get { return m_Playing; } }

        public void Play()
        {
            m_Playing = clip != null;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void Pause()
        {
            m_Playing = false;
        }
    }
}
