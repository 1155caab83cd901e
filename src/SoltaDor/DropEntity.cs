/*
 * Runs a drop's visual life as a small state machine driven by Update. FlyOut follows a parabola
 * from the start to a landing spot, Stay waits for the player to come close or for a timeout, and
 * FlyToPlayer or ForceFlyToPlayer carries it to the player's head, where PickUp broadcasts
 * AddDropItem and removes the entity. The position lives in m_position and is copied onto the
 * effect object each frame, so an effect that finishes loading late still appears at the right
 * spot. m_time is the time spent in the current state, reset by SetState.
 */
using UniCore;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// A dropped item shown as a quality effect: it jumps out of the monster along a parabola into
    /// its own slice of the circle, waits, then flies into the main player, who picks it up
    /// (AddDropItem with item sn and count). It has no world object and no id.
    /// </summary>
    public class DropEntity : Entity
    {
        /// <summary>
        /// States advance FlyOut, then Stay, then one of the two fly states, which both end in
        /// PickUp.
        /// </summary>
        private enum State
        {
            FlyOut,
            Stay,
            FlyToPlayer,
            ForceFlyToPlayer,
        }

        private int m_itemSn;
        private int m_count;
        private State m_state;
        /// <summary>
        /// Seconds since the current state began; FlyOut, Stay and ForceFlyToPlayer all use it as
        /// their clock.
        /// </summary>
        private float m_time;
        /// <summary>
        /// Simulated position, advanced by the state methods even while no effect object exists.
        /// </summary>
        private Vector3 m_position;
        private Vector3 m_startPos;
        private Vector3 m_endPos;

        /// <summary>
        /// position is in scene units; the landing spot lies dropParaCurveRange (hundredths) away,
        /// at a random angle between startRadian and endRadian.
        /// </summary>
        public void Init(int itemSn, int count, MnVector3 position, float startRadian, float endRadian)
        {
            base.Init();
            m_itemSn = itemSn;
            m_count = count;
            m_startPos = position;
            m_position = m_startPos;
            // Random angle between startRadian and endRadian; e.g. 0 to π/2 lands in the quarter
            // between +x and +z.
            float radian = Random.Range(startRadian, endRadian);
            // Config is in hundredths: 150 puts the landing spot 1.5 units from the start, on the
            // horizontal plane.
            float range = GlobalParamConfig.dropParaCurveRange / 100f;
            m_endPos = m_startPos + new Vector3(Mathf.Cos(radian), 0f, Mathf.Sin(radian)) * range;
            m_state = State.FlyOut;
            m_time = 0f;

            string effect = GetQualityEffect();
            // With no effect name nothing is loaded; the drop still moves and is picked up, only
            // unseen.
            if (string.IsNullOrEmpty(effect))
            {
                return;
            }
            GameObjectLoader.LoadAsync(AssetLoaderEx.GetBundleName(effect, BundleType.Effect), effect, (go) =>
            {
                // A load finishing after DeInit destroys its object instead of keeping it.
                if (!m_init)
                {
                    GameObjectLoader.Destroy(go, GameObjectLoader.ObjectCategory.Item);
                    return;
                }
                m_gameObject = go;
                m_transform = go.transform;
                m_objectCategory = GameObjectLoader.ObjectCategory.Item;
                // The drop may already have moved, so the object starts at the current simulated
                // position rather than the start.
                m_transform.position = m_position;
            }, GameObjectLoader.ObjectCategory.Item);
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            // PickUp clears m_init, so a collected drop stops updating.
            if (!m_init)
            {
                return;
            }
            m_time += deltaTime;
            switch (m_state)
            {
                case State.FlyOut:
                    UpdateFlyOut();
                    break;
                case State.Stay:
                    UpdateStay();
                    break;
                case State.FlyToPlayer:
                    UpdateFlyToPlayer(deltaTime);
                    break;
                case State.ForceFlyToPlayer:
                    UpdateForceFlyToPlayer();
                    break;
            }
            // m_transform stays null until an effect has loaded.
            if (m_transform != null)
            {
                m_transform.position = m_position;
            }
        }

        private void UpdateFlyOut()
        {
            float duration = GlobalParamConfig.dropParaCurveTime / 1000f;
            // A zero or negative duration finishes at once; t is clamped to [0, 1].
            float t = duration > 0f ? Mathf.Clamp01(m_time / duration) : 1f;
            float height = GlobalParamConfig.dropParaCurveHeight / 100f;
            m_position = Vector3.Lerp(m_startPos, m_endPos, t);
            // 4·h·t·(1−t) is 0 at both ends and h at t = 0.5; e.g. dropParaCurveHeight 200 peaks 2
            // units above the straight line.
            m_position.y += 4f * height * t * (1f - t);
            if (t >= 1f)
            {
                SetState(State.Stay);
            }
        }

        /// <summary>
        /// Flies to a player who comes within dropDetectRange; after dropStayTime it flies anyway.
        /// </summary>
        private void UpdateStay()
        {
            Vector3 playerPos;
            // Without a main player the drop keeps waiting; m_time still grows in Update, so the
            // timeout can fire as soon as a player exists.
            if (!GetPlayerPosition(out playerPos))
            {
                return;
            }
            float range = GlobalParamConfig.dropDetectRange / 100f;
            // Squared distances avoid a square root; a range of 300 (3 units) is compared against
            // 9.
            if ((playerPos - m_position).sqrMagnitude <= range * range)
            {
                SetState(State.FlyToPlayer);
            }
            else if (m_time >= GlobalParamConfig.dropStayTime / 1000f)
            {
                // m_startPos still holds the launch point, so the forced flight must restart from
                // where the drop rests now.
                m_startPos = m_position;
                SetState(State.ForceFlyToPlayer);
            }
        }

        private void UpdateFlyToPlayer(float deltaTime)
        {
            Vector3 playerPos;
            if (!GetPlayerPosition(out playerPos))
            {
                return;
            }
            // Speed is hundredths per second: 500 is 5 units a second, or 0.1 per frame at 50 fps.
            float step = GlobalParamConfig.dropFlySpeed / 100f * deltaTime;
            Vector3 delta = playerPos - m_position;
            // Snapping once the gap is within one step stops the drop overshooting and jittering
            // around the target.
            if (delta.magnitude <= step)
            {
                m_position = playerPos;
                PickUp();
                return;
            }
            m_position += delta.normalized * step;
        }

        private void UpdateForceFlyToPlayer()
        {
            Vector3 playerPos;
            if (!GetPlayerPosition(out playerPos))
            {
                return;
            }
            // This duration is compared with m_time directly, as seconds.
            float duration = GlobalParamConfig.dropForcePickupFlyTime;
            float t = duration > 0f ? Mathf.Clamp01(m_time / duration) : 1f;
            // The player's position is read every frame, so the lerp follows a moving player and
            // reaches them exactly at t = 1.
            m_position = Vector3.Lerp(m_startPos, playerPos, t);
            if (t >= 1f)
            {
                PickUp();
            }
        }

        private void SetState(State state)
        {
            m_state = state;
            m_time = 0f;
        }

        private void PickUp()
        {
            Messenger<int, int>.Broadcast((int)BattleLogicEvent.AddDropItem, m_itemSn, m_count);
            // Cleared before removal so a later Update returns early and a late effect load
            // destroys its object.
            m_init = false;
            BattlePresentModule.Instance.RemoveEntity(this);
        }

        /// <summary>
        /// The main player's body centre (head bind point when the model has one).
        /// </summary>
        private bool GetPlayerPosition(out Vector3 position)
        {
            position = Vector3.zero;
            PlayerEntity player = BattlePresentModule.Instance.GetMainPlayer();
            if (player == null || player.transform == null)
            {
                return false;
            }
            position = player.HeadTrans.position;
            return true;
        }

        private string GetQualityEffect()
        {
            ConfItem cfgItem = ConfItem.Get(m_itemSn);
            // A missing item row counts as quality 1; anything other than 3, 4 or 5 gets the white
            // effect.
            int quality = cfgItem != null ? cfgItem.quality : 1;
            switch (quality)
            {
                case 3:
                    return GlobalParamConfig.dropBlueEffect;
                case 4:
                    return GlobalParamConfig.dropPurpleEffect;
                case 5:
                    return GlobalParamConfig.dropGoldEffect;
                default:
                    return GlobalParamConfig.dropWhiteEffect;
            }
        }
    }
}
