namespace SoltaDor
{
    /// <summary>
    /// Weapon type (DWeapon.type, the first key of ConfWeaponAdvance); the weapon tree has one row
    /// per type.
    /// </summary>
    public enum EWeaponType
    {
        WT_Missile = 1,
        WT_Decay = 2,
    }
}
