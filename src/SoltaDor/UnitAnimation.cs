/*
 * Holds a unit's animation names as string constants, so code can share one spelling of each name
 * instead of repeating literals.
 */
namespace SoltaDor{
    public class UnitAnimation
    {
        public const string Stand = "stand";
        public const string AttackStand = "attackStand";
        public const string AttackRun = "attackRun";
        public const string AttackIdle = "attackIdle";
        public const string FinishAttack = "finishAttack";
        
        /// <summary>
        /// The value is "run", not "runForward", so it does not follow the field name the way the
        /// other run constants do.
        /// </summary>
        public const string RunForward = "run";
        public const string RunBack = "runBack";
        public const string RunLeft = "runLeft";
        public const string RunRight = "runRight";
        public const string Die = "die";
        public const string Revive = "revive";
        public const string Hit = "hit";
        public const string Hit1 = "hit1";
        public const string ShowWeapon = "showWeapon";
        public const string HideWeapon = "hideWeapon";
        public const string Victory = "victory";
    }

}
