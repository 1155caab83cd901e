/*
 * Base module with empty lifecycle hooks and an Enable flag that starts false until set.
 */
using UnityEngine;

namespace SoltaDor{
	public class BaseModule{
		private bool m_enable;

		public virtual void Init(){

		}

		public virtual void DeInit(){

		}

		public virtual void Reset(){

		}

		public virtual void Update (){

		}

		public bool Enable{
			get{
				return m_enable;
			}

			set{
				m_enable = value;
			}
		}
	}
}
