/*
 * Base model whose Init, DeInit and Reset hooks are empty defaults for subclasses.
 */
using UnityEngine;

namespace SoltaDor{
	public class BaseModel{
		public virtual void Init(){

		}

		public virtual void DeInit(){

		}

		public virtual void Reset(){

		}
	}
}
