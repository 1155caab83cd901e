/*
 * Entity wrapping a widget object's BaseWidget, whose transform it adopts as its own. Visibility,
 * interactivity and range come from the widget, while lock and open state are read from the
 * WidgetObject. SetOpenStatus drives a BarrierWidget's animation and plays an opening sound when
 * the change is interactive.
 */
namespace SoltaDor
{
    public class WidgetEntity : Entity
    {
        private BaseWidget m_widget;

        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            m_widget = (worldObj as WidgetObject).Widget;
            // Taking the widget's transform makes the entity's position follow the widget's scene
            // object.
            m_transform = m_widget.transform;
        }

        public void SetLockStatus(bool isLock)
        {
            //铁门只在open里表现，这里不表现
        }

        public void SetOpenStatus(bool isOpen, bool isInteractive)
        {
            // Only barriers show an open state; other widgets and a null widget are ignored. The
            // sound plays only for an interactive opening, never on close.
            if (m_widget == null || !(m_widget is BarrierWidget))
            {
                return;
            }

            (m_widget as BarrierWidget).SetOpen(isOpen);

            if (isOpen)
            {
                if (isInteractive)
                {
                    //播放铁门的音效
                    PlayOpenSound();
                }
            }
        }

        public BaseWidget Widget
        {
            get { return m_widget; }
        }

        public bool IsShow
        {
            get { return m_widget.IsShow; }
        }

        public bool CanInteractive
        {
            get { return m_widget.CanInteractive; }
        }

        public bool IsLock
        {
            get { return (m_worldObj as WidgetObject).IsLock; }
        }

        public bool IsOpen
        {
            get { return (m_worldObj as WidgetObject).IsOpen; }
        }

        public float InteractiveRange
        {
            get { return m_widget.interactiveRange; }
        }

        private void PlayOpenSound()
        {
            // Reuses an AudioBase already on the widget and adds one typed as an effect only the
            // first time. The clip loads asynchronously and plays in the callback.
            var audio = m_widget.gameObject.GetComponent<UniCore.AudioBase>();
            if (audio == null)
            {
                audio = m_widget.gameObject.AddComponent<UniCore.AudioBase>();
                audio.audioType = UniCore.AudioType.EFFECT;
            }
            SoundLoader.LoadSound("door_break",(ac)=> {
                audio.audioClip = ac;
                UniCore.SoundManager.Get().PlaySound(audio);
            });
        }
    }
}
