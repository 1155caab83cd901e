namespace SoltaDor
{
	/// <summary>
	/// Item categories of ConfItem.type that the bag code sorts by (2 equipment, 6 horse material,
	/// as in ItemType and the reward lists).
	/// </summary>
	public enum EItem
	{
		EquipType = 2,
		HorseType = 6,
	}
}
