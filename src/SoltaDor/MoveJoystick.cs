using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// The move pad of the town and battle HUDs: the UniCore drag pad, which a panel opening
    /// can cancel.
    /// </summary>
    public class MoveJoystick : Joystick
    {
        /// <summary>
        /// Ends a held move at once (OnMoveEnd fires), so the player stops behind an opened panel.
        /// </summary>
        public void Cancel()
        {
            EndMove();
        }
    }
}
