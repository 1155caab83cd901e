/*
 * Carries one hurt type describing a unit's status.
 */
namespace SoltaDor
{
    public class UnitStatusInfo
    {
        public HurtType hurtType;
    }
}
