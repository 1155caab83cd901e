/*
 * Renders one row of the mail list and reports which row is selected. UpdateData binds a DMail and
 * refreshes the sender name, markers and timers. Init receives the selected mail id, swaps the
 * highlight background and, for the selected row, broadcasts an open event. OnClick writes the
 * clicked id to MailFriendModel and asks the list to refresh. Init does nothing until UpdateData
 * has bound a mail.
 */
using SoltaDor;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

public class MailItem : UIListItem
{
	public Image m_headIcon;
	public GameObject m_bg;
	public GameObject m_bg1;
	public Text m_name;
	public Text m_time;
	public Text m_tipTime;
	public GameObject m_hasItem;
	public GameObject m_new;
	public Text m_canGet;
	private bool HasAwards;
	private DMail mail = null;
	private string index;

	public override void UpdateData(object data)
	{
		// A null or non-DMail argument leaves mail null and the row's widgets unchanged.
		mail = data as DMail; 

		if ( mail == null){
			return;
		}
		m_canGet.text = SysMsgManager.GetMsg (30007);
        // A sender name equal to this literal is replaced by a localized message; any other name
        // is shown as given.
        if (mail.senderName == "系统")
        {
            m_name.text = SysMsgManager.GetMsg(178);
        }
        else
        {
            m_name.text = mail.senderName;
        }
		m_new.SetActive (!mail.read);
		HasAwards = mail.produces.Count > 0;
		m_hasItem.SetActive (!mail.pickup&&HasAwards);
		// index is whatever the last Init call stored, so it is null before any Init.
		m_bg1.SetActive (index == mail.id);
		m_bg.SetActive (index != mail.id);
		// Calling CancelInvoke with no argument stops both SetTime and SetSecondTime, so a reused
		// row never keeps timers from its previous mail. SetTime then runs at once and every 10
		// seconds after.
		CancelInvoke ();
		InvokeRepeating ("SetTime", 0, 10f);
	}

	public void OnClick()
	{
		if (mail == null){
			return;
		}
		//选择同一款
		if(MailFriendModel.Instance.index == mail.id){
			return;
		}
		MailFriendModel.Instance.index = mail.id;
		// Passing false makes MailFriendCtrl.ChangeListInfo keep the loaded rows and only re-run
		// InitTemplete with the new index.
		Messenger<bool>.Broadcast ((ushort)LocalNotify.GMMail_Refresh, false);
	}

	public override void Init (object data)
	{        
          
        if(mail == null )
		   return;       
		
		index = (string)data;
		m_bg1.SetActive (index == mail.id);
		m_bg.SetActive (index != mail.id);

		if (index == mail.id) {
			if (m_new.activeInHierarchy) {
				m_new.SetActive (false);
			}
			// The open event is skipped when the model's openMainId already equals this mail's id.
			if (MailFriendModel.Instance.openMainId == mail.id) {
				return;
			}
			Messenger<DMail>.Broadcast((ushort)LocalNotify.GMMail_OpenMail, mail);
			
		}
		
	}
		
	private void SetTime()
	{        
          
		if (mail.deleteTimestamp <= 0 || mail.acceptTimestamp <= 0) 
		{
			GameLog.LandaVel.Error ("邮件数据异常,接收时间或者删除时间戳小于0");
			return;
		}
		m_time.text = MailFriendModule.Instance.StrTime (mail.acceptTimestamp);
		string[] tipTime = MailFriendModule.Instance.TipTime (mail.deleteTimestamp);
		// Element 1 is read here, so TipTime must return at least two entries. A non-empty second
		// entry starts a one-second refresh that runs beside the 10-second one.
		if (!string.IsNullOrEmpty (tipTime [1])) {
			CancelInvoke ("SetSecondTime");
			InvokeRepeating ("SetSecondTime", 0,1f);
		}
		m_tipTime.text = tipTime [0];
	}

	private void SetSecondTime ()
	{
		m_time.text = MailFriendModule.Instance.StrTime(mail.acceptTimestamp);
		string[] tipTime = MailFriendModule.Instance.TipTime (mail.deleteTimestamp);
		m_tipTime.text = tipTime [0];
	}
	private void OnDestroy()
	{
		CancelInvoke ();
	}

}
