namespace SoltaDor
{
    /// <summary>
    /// Energy kind of a buff's "Energy" effect ("type;amount"); any other type is ancient energy.
    /// </summary>
    public enum EnergyType
    {
        AncientEnergy = 1,      //异兽能量
        HorseDuntEnergy = 2,    //神兽突进能量
    }
}
