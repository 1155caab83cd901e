using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// One row of RepDropPanel: a KeyValuePair of the item's config and the count picked up.
	/// </summary>
	public class RepDropItem : UIListItem
	{
		public Image imgIcon;
		public Text labName;
		public Text labNum;

		public override void UpdateData(object data)
		{
			if (!(data is KeyValuePair<ConfItem, int>))
			{
				return;
			}
			var drop = (KeyValuePair<ConfItem, int>)data;
			ImageLoader.LoadSprite(drop.Key.icon, imgIcon);
			labName.text = drop.Key.name;
			labName.color = QualityConst.GetColor(drop.Key.quality);
			labNum.text = "x" + drop.Value;
		}
	}
}
