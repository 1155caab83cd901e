/*
 * Base for stage conditions driven by deaths. Init subscribes to the unit-die message and DeInit
 * unsubscribes. Each death that resolves to a UnitObject reaches the overridable OnUnitDie.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
	/// <summary>
	/// 单位死亡关卡条件
	/// </summary>
	public class BaseRepCheckUnitDie : BaseRepCondition
	{
		public override void Init(string[] param)
		{
			base.Init(param);
			Messenger<long, long>.AddListener(Protocol.E_MESSENGER_UNIT_DIE, OnUnitDie);
		}

		public override void DeInit()
		{
			base.DeInit();
			Messenger<long, long>.RemoveListener(Protocol.E_MESSENGER_UNIT_DIE, OnUnitDie);
		}

		/// <summary>
		/// The killer id is not used here.
		/// </summary>
		private void OnUnitDie(long id,long killerId)
		{
			var obj = StageObject.Instance.GetWorldObject(id);
			var unitObj = obj as UnitObject;
			if (unitObj == null)
			{
				return;
			}

			OnUnitDie(unitObj);
		}

		protected virtual void OnUnitDie(UnitObject unitObj)
		{

		}
	}
}
