namespace UniCore.Act
{
    /// <summary>
    /// Plays a clip, by name, on the owner's PlayableAnimation when triggered.
    /// </summary>
    [EventMenu("动作", false)]
    public class AnimationEvent : ActEvent
    {
        [Show("动画名称")]
        public string m_animName;

        protected override void OnTrigger()
        {
            base.OnTrigger();
            if (string.IsNullOrEmpty(m_animName))
            {
                return;
            }
            var animation = m_actObj.Owner.GetComponent<PlayableAnimation>();
            if (animation != null)
            {
                animation.PlayAnimation(m_animName, m_actObj.SimulationSpeed, true);
            }
        }
    }
}
