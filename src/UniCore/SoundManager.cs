using System.Collections.Generic;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// Plays AudioBase sounds: background music on one looping source of its own, every other
    /// sound on a source on the sound's own object.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager m_instance = null;

        public AudioSource m_BGM = null;

        private float m_bgmVolume = 1f;

        /// <summary>
        /// Sources started for sounds that are not music, stopped by Clear.</summary>
        private List<AudioSource> m_effects = new List<AudioSource>();

        public static SoundManager Get()
        {
            return m_instance;
        }

        void Awake()
        {
            m_instance = this;
        }

        void OnDestroy()
        {
            if (m_instance == this)
            {
                m_instance = null;
            }
        }

        /// <summary>
        /// Returns the source that plays the sound, or null when it has no clip yet or when the
        /// music asked for is already the loaded one (the caller resumes m_BGM then).
        /// </summary>
        public AudioSource PlaySound(AudioBase audio)
        {
            if (audio == null || audio.audioClip == null)
            {
                return null;
            }

            if (audio.audioType == AudioType.BGM)
            {
                if (m_BGM == null)
                {
                    m_BGM = gameObject.AddComponent<AudioSource>();
                    m_BGM.loop = true;
                }
                if (m_BGM.clip == audio.audioClip)
                {
                    return null;
                }
                m_BGM.clip = audio.audioClip;
                m_BGM.volume = m_bgmVolume;
                m_BGM.Play();
                return m_BGM;
            }

            AudioSource source = audio.GetComponent<AudioSource>();
            if (source == null)
            {
                source = audio.gameObject.AddComponent<AudioSource>();
            }
            source.clip = audio.audioClip;
            source.volume = audio.volume;
            source.Play();
            if (!m_effects.Contains(source))
            {
                m_effects.Add(source);
            }
            return source;
        }

        public void SetBGMVolume(float volume)
        {
            m_bgmVolume = volume;
            if (m_BGM != null)
            {
                m_BGM.volume = volume;
            }
        }

        /// <summary>
        /// Stops every sound but the music (SceneModule stops that itself).</summary>
        public void Clear()
        {
            foreach (AudioSource source in m_effects)
            {
                if (source != null)
                {
                    source.Stop();
                }
            }
            m_effects.Clear();
        }
    }
}
