/*
 * On trigger, dismounts the first PlayerEntity found through EntityProxy components under the act
 * owner, and on stop mounts that same player again.
 */
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
	[EventMenu("隐藏坐骑", false)]
    public class HideHorseEvent : ActEvent
	{
		private PlayerEntity m_player;

		public HideHorseEvent() : base()
		{
		}

		protected override void OnTrigger()
		{
            var proxies = m_actObj.Owner.GetComponentsInChildren<EntityProxy>();
            foreach(var one in proxies)
            {
                if ((one != null) && (one.Owner != null))
                {
                    var entity = one.Owner;
                    if (entity is PlayerEntity)
                    {
                        // Only the first player found is kept; OnStop calls Mount only if a player
                        // was stored here, then clears the reference so a second stop does
                        // nothing.
                        m_player = entity as PlayerEntity;
                        m_player.Dismount();
                        break;
                    }
                }
            }
		}

		protected override void OnStop(bool interrupt)
		{
			base.OnStop(interrupt);

            if (m_player != null)
            {
                m_player.Mount();
                m_player = null;
            }
		}
	}
}
