using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// A sound to play, kept on the object that makes it and handed to SoundManager.PlaySound.
    /// </summary>
    public class AudioBase : MonoBehaviour
    {
        public AudioType audioType = AudioType.EFFECT;

        public AudioClip audioClip;

        public float volume = 1f;
    }
}
