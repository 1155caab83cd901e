/*
 * Holds a unit's integer stats as four string-keyed layers (base, buff, fixed, debug) and a total
 * table that is rebuilt after every change. CalcTotalProp sums the layers into the total, then
 * CalcPropEx adds percent bonuses for Atk, Def and MoveSpeed, scaled from the base value with
 * percentages in units of 1/10000. GetProp reads the total and GetBaseProp the base layer; absent
 * names read as 0. SetBaseMoveSpeed rescales base move speed from the value captured by
 * InitBaseProp and recomputes only move speed.
 */
using System.Collections.Generic;
using XLua;

namespace SoltaDor {
	public class UnitProperty {
		public int m_level;
		public int m_hpCur;
		public int m_shield;
		public int m_energy;
		public int m_ancientEnergy;
		public int m_shiftEnergy;
		public int m_shapeshiftEnergy;
		public int m_horseDuntEnergy;
        public int m_godEnergy = 300;
		/// <summary>
		/// Base MoveSpeed as loaded by InitBaseProp, so SetBaseMoveSpeed scales from it and
		/// repeated calls do not compound; 0 if never loaded.
		/// </summary>
		private int m_originBaseMoveSpeed;

		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_InitBaseProp;
		private static DelegateBridge __Hotfix0_AddBuffProp;
		private static DelegateBridge __Hotfix0_RemoveBuffProp;
		private static DelegateBridge __Hotfix0_AddFixedProp;
		private static DelegateBridge __Hotfix0_RemoveFixedProp;
		private static DelegateBridge __Hotfix0_AddDebugProp;
		private static DelegateBridge __Hotfix0_RemoveDebugProp;
		private static DelegateBridge __Hotfix1_RemoveDebugProp;
		private static DelegateBridge __Hotfix0_ClearDebugProp;
		private static DelegateBridge __Hotfix0_GetProp;
		private static DelegateBridge __Hotfix0_GetBaseProp;
		private static DelegateBridge __Hotfix0_CalcTotalProp;
		private static DelegateBridge __Hotfix0_Plus;
		private static DelegateBridge __Hotfix0_CalcPropEx;
		private static DelegateBridge __Hotfix0_SetBaseMoveSpeed;
		private static DelegateBridge __Hotfix0_CalcMoveSpeed;
		private static DelegateBridge __Hotfix0_PlusProp;

		private Dictionary<string, int> m_baseProp = new Dictionary<string, int>();
		private Dictionary<string, int> m_buffProp = new Dictionary<string, int>();
		private Dictionary<string, int> m_fixedProp = new Dictionary<string, int>();
		private Dictionary<string, int> m_debugProp = new Dictionary<string, int>();
		/// <summary>
		/// Derived only; never edited directly except by the recalculation methods, and overwritten
		/// on the next CalcTotalProp.
		/// </summary>
		private Dictionary<string, int> m_totalProp = new Dictionary<string, int>();

		public UnitProperty() {
			if (_c__Hotfix0_ctor != null) {
				_c__Hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

		/// <summary>
		/// Replaces the whole base layer, pairing names and values up to the shorter array.
		/// </summary>
		public void InitBaseProp(string[] names, int[] values) {
			if (__Hotfix0_InitBaseProp != null) {
				__Hotfix0_InitBaseProp.__Gen_Delegate_Imp107(this, names, values);
				return;
			}

			m_baseProp.Clear();
			for (int i = 0; i < names.Length && i < values.Length; i++) {
				m_baseProp[names[i]] = values[i];
			}

			m_baseProp.TryGetValue("MoveSpeed", out m_originBaseMoveSpeed);
			CalcTotalProp();
		}

		/// <summary>
		/// Adds each amount to the buff layer, starting missing names at 0, so several buffs
		/// touching the same stat accumulate.
		/// </summary>
		public void AddBuffProp(Dictionary<string, int> propDict) {
			if (__Hotfix0_AddBuffProp != null) {
				__Hotfix0_AddBuffProp.__Gen_Delegate_Imp89(this, propDict);
				return;
			}

			foreach (var kvp in propDict) {
				int value;
				m_buffProp.TryGetValue(kvp.Key, out value);
				value += kvp.Value;
				m_buffProp[kvp.Key] = value;
			}
			CalcTotalProp();
		}

		/// <summary>
		/// Subtracts only from names already present; unknown names are skipped rather than stored
		/// as negatives, and entries that reach 0 remain.
		/// </summary>
		public void RemoveBuffProp(Dictionary<string, int> propDict) {
			if (__Hotfix0_RemoveBuffProp != null) {
				__Hotfix0_RemoveBuffProp.__Gen_Delegate_Imp89(this, propDict);
				return;
			}

			foreach (var kvp in propDict) {
				int value;
				if (m_buffProp.TryGetValue(kvp.Key, out value)) {
					value -= kvp.Value;
					m_buffProp[kvp.Key] = value;
				}
			}
			CalcTotalProp();
		}

		public void AddFixedProp(Dictionary<string, int> propDict) {
			if (__Hotfix0_AddFixedProp != null) {
				__Hotfix0_AddFixedProp.__Gen_Delegate_Imp89(this, propDict);
				return;
			}

			foreach (var kvp in propDict) {
				int value;
				m_fixedProp.TryGetValue(kvp.Key, out value);
				value += kvp.Value;
				m_fixedProp[kvp.Key] = value;
			}
			CalcTotalProp();
		}

		public void RemoveFixedProp(Dictionary<string, int> propDict) {
			if (__Hotfix0_RemoveFixedProp != null) {
				__Hotfix0_RemoveFixedProp.__Gen_Delegate_Imp89(this, propDict);
				return;
			}

			foreach (var kvp in propDict) {
				int value;
				if (m_fixedProp.TryGetValue(kvp.Key, out value)) {
					value -= kvp.Value;
					m_fixedProp[kvp.Key] = value;
				}
			}
			CalcTotalProp();
		}

		public void AddDebugProp(string name, int value) {
			if (__Hotfix0_AddDebugProp != null) {
				__Hotfix0_AddDebugProp.__Gen_Delegate_Imp308(this, name, value);
				return;
			}

			int preVal;
			m_debugProp.TryGetValue(name, out preVal);
			preVal += value;
			m_debugProp[name] = preVal;
			CalcTotalProp();
		}

		/// <summary>
		/// Subtracts from an existing debug entry only; RemoveDebugProp(name) below drops the entry
		/// altogether.
		/// </summary>
		public void RemoveDebugProp(string name, int value) {
			if (__Hotfix0_RemoveDebugProp != null) {
				__Hotfix0_RemoveDebugProp.__Gen_Delegate_Imp308(this, name, value);
				return;
			}

			int preVal;
			if (m_debugProp.TryGetValue(name, out preVal)) {
				preVal -= value;
				m_debugProp[name] = preVal;
			}
			CalcTotalProp();
		}

		public void RemoveDebugProp(string name) {
			if (__Hotfix1_RemoveDebugProp != null) {
				__Hotfix1_RemoveDebugProp.__Gen_Delegate_Imp89(this, name);
				return;
			}

			// Recalculates only when something was actually removed.
			if (m_debugProp.ContainsKey(name)) {
				m_debugProp.Remove(name);
				CalcTotalProp();
			}
		}

		public void ClearDebugProp() {
			if (__Hotfix0_ClearDebugProp != null) {
				__Hotfix0_ClearDebugProp.__Gen_Delegate_Imp5(this);
				return;
			}

			m_debugProp.Clear();
			CalcTotalProp();
		}

		public int GetProp(string name) {
			if (__Hotfix0_GetProp != null) {
				return __Hotfix0_GetProp.__Gen_Delegate_Imp194(this, name);
			}

			int value;
			m_totalProp.TryGetValue(name, out value);
			return value;
		}

		public int GetBaseProp(string name) {
			if (__Hotfix0_GetBaseProp != null) {
				return __Hotfix0_GetBaseProp.__Gen_Delegate_Imp194(this, name);
			}

			int value;
			m_baseProp.TryGetValue(name, out value);
			return value;
		}

		private void CalcTotalProp() {
			if (__Hotfix0_CalcTotalProp != null) {
				__Hotfix0_CalcTotalProp.__Gen_Delegate_Imp5(this);
				return;
			}

			// Clearing first matters because CalcPropEx writes bonus-adjusted values into this
			// table; summing into the old contents would apply bonuses again.
			m_totalProp.Clear();
			Plus(m_totalProp, m_baseProp);
			Plus(m_totalProp, m_buffProp);
			Plus(m_totalProp, m_fixedProp);
			Plus(m_totalProp, m_debugProp);
			CalcPropEx();
		}

		/// <summary>
		/// Adds every entry of dict2 into dict1, creating missing keys from 0.
		/// </summary>
		private void Plus(Dictionary<string, int> dict1, Dictionary<string, int> dict2) {
			if (__Hotfix0_Plus != null) {
				__Hotfix0_Plus.__Gen_Delegate_Imp107(this, dict1, dict2);
				return;
			}

			if (dict2.Count ==  0) {
				return;
			}

			foreach (KeyValuePair<string, int> kvp in dict2) {
				string key = kvp.Key;
				int value;
				dict1.TryGetValue(key, out value);
				value += kvp.Value;
				dict1[key] = value;
			}
		}

		private void CalcPropEx() {
			if (__Hotfix0_CalcPropEx != null) {
				__Hotfix0_CalcPropEx.__Gen_Delegate_Imp5(this);
				return;
			}

			MnDouble _val = 10000;
			// The percent bonus uses the base value only, while the flat part is the summed total.
			// Example: base Atk 1000, buff Atk 200, AtkPct 1500 gives 1200 + (int)(1000 * 0.15) =
			// 1350. The cast truncates toward zero.
			int atk = GetProp("Atk") + (int)(GetBaseProp("Atk") * (GetProp("AtkPct") / _val));
			m_totalProp["Atk"] = atk;
			int def = GetProp("Def") + (int)(GetBaseProp("Def") * (GetProp("DefPct") / _val));
			m_totalProp["Def"] = def;

			CalcMoveSpeed();
		}

		/// <summary>
		/// pct is in 1/10000, e.g. origin 500 with pct 8000 sets base MoveSpeed to 400. The total
		/// entry is re-summed from the four layers for this one stat before the percent bonus is
		/// added, leaving other totals unchanged.
		/// </summary>
		public void SetBaseMoveSpeed(int pct) {
			if (__Hotfix0_SetBaseMoveSpeed != null) {
				__Hotfix0_SetBaseMoveSpeed.__Gen_Delegate_Imp103(this, pct);
				return;
			}

			m_baseProp["MoveSpeed"] = (int)(((MnDouble)m_originBaseMoveSpeed * (MnDouble) pct) / (MnDouble) 10000);
			m_totalProp["MoveSpeed"] = PlusProp("MoveSpeed", new Dictionary<string, int>[] { m_baseProp, m_buffProp, m_fixedProp, m_debugProp });
			CalcMoveSpeed();
		}

		private void CalcMoveSpeed() {
			if (__Hotfix0_CalcMoveSpeed != null) {
				__Hotfix0_CalcMoveSpeed.__Gen_Delegate_Imp5(this);
				return;
			}

			// Must run on a freshly summed MoveSpeed; running it again on an already adjusted
			// total would add the percent bonus twice.
			int moveSpeed = GetProp("MoveSpeed") + (int)(GetBaseProp("MoveSpeed") * (GetProp("MoveSpeedPct") / (MnDouble) 10000));
			m_totalProp["MoveSpeed"] = moveSpeed;
		}

		/// <summary>
		/// Sums one stat across the given layers, treating a missing name as 0.
		/// </summary>
		private int PlusProp(string propName, params Dictionary<string, int>[] dictArr) {
			if (__Hotfix0_PlusProp != null) {
				return __Hotfix0_PlusProp.__Gen_Delegate_Imp420(this, propName, dictArr);
			}

			int sum = 0;
			foreach (Dictionary<string, int> dict in dictArr) {
				int value;
				dict.TryGetValue(propName, out value);
				sum += value;
			}
			return sum;
		}
	}
}
