/*
 * Hides the weapon of the first PlayerEntity found through EntityProxy components under the act
 * owner on trigger, and shows it again on stop.
 */
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
	[EventMenu("隐藏武器", false)]
    public class HideWeaponEvent : ActEvent
	{
		private PlayerEntity m_player;

		public HideWeaponEvent() : base()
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
                        // Stored so OnStop shows the weapon of this same player again; OnStop
                        // clears the reference afterwards so a repeated stop does nothing.
                        m_player = entity as PlayerEntity;
                        m_player.HideWeapon(true);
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
                m_player.HideWeapon(false);
                m_player = null;
            }
		}
	}
}
