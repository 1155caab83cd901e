/*
 * Base for stage conditions. Create maps a numeric type to a subclass and calls Init with its
 * string parameters, which are parsed to ints. Callers then poll CheckCondition, which calls
 * OnCheck until it first returns true. At that point it latches IsSuccess and calls DeInit, so
 * subclasses drop their message listeners.
 */
using System;
using UnityEngine;
using XLua;

namespace SoltaDor
{
	public class BaseRepCondition
	{

		/// <summary>
		/// Null when Init received null or an empty array.
		/// </summary>
		protected int[] m_params;

		public bool IsSuccess
		{
			get;
			private set;
		} = false;

		public virtual void Init(string[] param)
		{
			if (param != null)
			{
				int length = param.Length;
				if (length > 0)
				{
					m_params = new int[length];
					for (int i = 0; i < length; i++)
					{
						// Convert.ToInt32 throws on text that is not an integer, such as "12a". A
						// null entry becomes 0.
						m_params[i] = Convert.ToInt32(param[i]);
					}
				}
			}
			// Reset so that a re-initialised condition is evaluated again.
			this.IsSuccess = false;
		}

		public virtual void DeInit()
		{

		}

		public virtual bool OnCheck()
		{
			return true;
		}

        /// <summary>
        /// Out-of-range or missing parameters read as 0. For example, with params {5}, GetParam(1)
        /// returns 0.
        /// </summary>
        protected int GetParam(int index)
        {
			if (m_params != null && index < m_params.Length)
            {
				return m_params[index];
            }
			return 0;
        }

		/// <summary>
		/// 检查游戏关卡条件
		/// </summary>
		public bool CheckCondition()
		{
			if (IsSuccess)
			{
				return true;
			}

			IsSuccess = this.OnCheck();
			if(IsSuccess)
            {
				// DeInit runs once, on the first successful check. Later calls return early at the
				// IsSuccess test.
				DeInit();
            }
			return IsSuccess;
		}

		public static BaseRepCondition Create(int type, string[] param)
		{
			BaseRepCondition result = null;
			// An unknown type value leaves result null, so Create returns null and Init is not
			// called.
			RepConditionType conditionType = (RepConditionType)type;
			switch (conditionType)
			{
				case RepConditionType.KillAllMonster:
					result = new RepCheckKillAllMonster();
					break;
                case RepConditionType.KillAllBoss:
					result = new RepCheckKillAllBoss();
					break;
                case RepConditionType.PlayerDie:
					result = new RepCheckPlayerDie();
					break;
                case RepConditionType.AllTargetDie:
					result = new RepCheckAllTargetDie();
					break;
                case RepConditionType.AnyTargetDie:
					result = new RepCheckAnyTargetDie();
					break;
                case RepConditionType.StageTimeLimit:
					result = new RepCheckStageTimeLimit();
					break;
                case RepConditionType.KillsOfAnyMonster:
					result = new RepCheckKillsOfAnyMonster();
					break;
                case RepConditionType.KillsOfTarget:
					result = new RepCheckKillsOfTarget();
					break;
                case RepConditionType.PlayerReachCircleArea:
					result = new RepCheckPlayerReachCircleArea();
					break;
                case RepConditionType.PlayerReachRectArea:
					result = new RepCheckPlayerReachRectArea();
					break;
                case RepConditionType.UnitReachCircleArea:
					result = new RepCheckUnitReachCircleArea();
					break;
                case RepConditionType.UnitReachRectArea:
					result = new RepCheckUnitReachRectArea();
					break;
				default:
					break;
			}

			if (result != null)
            {
				result.Init(param);
            }
			return result;
		}
	}
}
