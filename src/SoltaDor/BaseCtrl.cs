/*
 * Base controller whose lifecycle and data hooks are empty defaults for subclasses to override; it
 * holds its panel and can close it through PanelManager.
 */
using UnityEngine;

namespace SoltaDor{
	public class BaseCtrl{
		BasePanel m_panel;

		public virtual void Init (){

		}

		public virtual void  DeInit(){

		}

		public virtual void OnPanelShow(object data){
			
		}

		public virtual void OnPanelHide(){
			
		}

		public virtual void Update (){
			
		}

		public BasePanel Panel{
			set{
				this.m_panel = value;
			}

			get{
				return m_panel;
			}
		}

		public void ClosePanel (){
			// Panel must be assigned first, since GetType is called on it; the panel is closed by
			// its type.
			Singleton<PanelManager>.Instance.Close(Panel.GetType());
		}

		/// <summary>
		/// By default no data request is made and data counts as ready.
		/// </summary>
		public virtual bool RequestPanelData (object data){
			return false;
		}

		public virtual bool IsPanelDataReady(){
			return true;
		}

		public virtual void OnUISceneShow(bool visible){
			
		}
	}
}
