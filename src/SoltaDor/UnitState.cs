//------------------------------------
// description: 战斗单位状态封装
//------------------------------------
using System;
namespace SoltaDor
{
    /// <summary>
    /// Keeps each state as one bit of a uint, using the UnitStateKey value as the bit index.
    /// </summary>
    public class UnitState
    {
        uint m_flag = 0;
        Action<UnitStateKey> m_onStateRemoved = null;

        public void SetState(UnitStateKey key)
        {
            // Setting a state that is already set changes nothing and fires no callback.
            m_flag |= (1u << (int)key);
        }

        public void RemoveState(UnitStateKey key)
        {
            // The removal callback fires only when the bit was actually set, so removing an absent
            // state is silent.
            if (HasState(key))
            {
                m_flag &= ~(1u << (int)key);

                if (m_onStateRemoved != null)
                {
                    m_onStateRemoved(key);
                }
            }
        }
        public bool HasState(UnitStateKey key)
        {
            return (m_flag & (1u << (int)key) ) != 0;
        }
        /// <summary>
        /// Returns true if any listed key is set; an empty array gives false.
        /// </summary>
        public bool HasState(UnitStateKey[] keys)
        {
            for (int i = 0; i < keys.Length; i++)
            {
                if (HasState(keys[i]))
                    return true;
            }
            return false;
        }

        public void ClearAllState()
        {
            // Clears every bit without invoking the removal callbacks.
            m_flag = 0;
        }

        public void AddStateRemovedCallback(Action<UnitStateKey> callback)
        {
            m_onStateRemoved += callback;
        }

        public void RemoveStateRemovedCallback(Action<UnitStateKey> callback)
        {
            m_onStateRemoved -= callback;
        }

        public bool HasNegativeState()
        {
            // Builds a new key array on every call.
            return HasState(new[]{UnitStateKey.Death, UnitStateKey.Spasticity, UnitStateKey.Stun, UnitStateKey.Confusion});
        }
    }
}
