using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// The local player's battle input. Each call queues one action in SimulateFrameModule, which
    /// runs it through the frame (ClientLogicDriver.Process) on this and the other clients.
    /// Directions and offsets go as whole numbers in logic units (1 world unit = 100).
    /// </summary>
    public class PlayerInputProxy
    {
        public static void MoveStart(float x, float z)
        {
            SimulateFrameModule.Instance.MoveStart(Mathf.RoundToInt(x * 100), Mathf.RoundToInt(z * 100));
        }

        public static void MoveEnd()
        {
            SimulateFrameModule.Instance.MoveEnd();
        }

        /// <summary>
        /// pos is the chosen world point; it goes as the offset from the player, which a DragPos
        /// skill takes as its target point and the other types as their direction.
        /// </summary>
        public static void UseSkill(int skillSn, Vector3 pos, long targetId)
        {
            int x = 0;
            int z = 0;
            var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
            if (player != null)
            {
                Vector3 offset = pos * 100 - (Vector3)player.transform.Position;
                x = Mathf.RoundToInt(offset.x);
                z = Mathf.RoundToInt(offset.z);
            }
            SimulateFrameModule.Instance.UseSkill(skillSn, x, z, (int)targetId);
        }

        /// <summary>
        /// The shift skill goes the way the move stick points; (0, 0) keeps the facing.
        /// </summary>
        public static void UseShiftSkill(int skillSn, float x, float z)
        {
            SimulateFrameModule.Instance.UseSkill(skillSn, Mathf.RoundToInt(x * 100), Mathf.RoundToInt(z * 100), 0);
        }

        public static void ChangeWeapon(int index)
        {
            SimulateFrameModule.Instance.ChangeWeapon(index);
        }

        public static void HealthRecover()
        {
            SimulateFrameModule.Instance.HealthRecover();
        }

        public static void OpenWidget(long widgetId)
        {
            SimulateFrameModule.Instance.OpenWidget((int)widgetId);
        }
    }
}
