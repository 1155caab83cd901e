namespace UniCore
{
    /// <summary>
    /// What a sound is for; SoundManager picks the channel and volume setting by it.
    /// </summary>
    public enum AudioType
    {
        BGM,
        EFFECT,
        // footsteps
        Da,
    }
}
