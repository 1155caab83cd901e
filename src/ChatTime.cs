/*
 * Keeps a Text label showing a chat message's age relative to server time. SetText recomputes it
 * every 60 seconds through a repeating invoke, which SetTime or OnEnable starts at most once and
 * OnDisable cancels.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SoltaDor;

public class ChatTime :MonoBehaviour
{
	long time;

	Text m_txt;

	TimeSpan Tspan;


	public void SetTime(long ti)
	{
		time = ti;
		if(m_txt==null)
		{
			m_txt = GetComponent<Text>();
		}

		if (IsInvoking("SetText"))
            return;

		InvokeRepeating("SetText", 0.0F, 60F);
	}
		
	void OnEnable()
	{
		if (IsInvoking("SetText"))
			return;

		InvokeRepeating("SetText", 0.0F, 60F);
	}

	void OnDisable()
	{
		CancelInvoke();
	}

	void SetText()
	{
		if (gameObject.activeInHierarchy == false)
			return;

		// time is set only in SetTime, which also fetches m_txt, so this check keeps m_txt from
		// being used unassigned.
		if (time > 0 && TimeModule.Instance.ServerTime > 0)
		{
			Tspan = ChatModel.Instance.DateDiff(time, TimeModule.Instance.ServerTime);
			if((Tspan.Hours<1)&&(Tspan.Days<1))
			{
				if(Tspan.Minutes<1)
				{
					m_txt.text = SysMsgManager.GetMsg(17008);
					
				}
				else{
					m_txt.text= Tspan.Minutes+SysMsgManager.GetMsg(17009);
				}
			}
			else if(Tspan.Days<1)
			{
				m_txt.text= Tspan.Hours+SysMsgManager.GetMsg(17010);
			}else{
				m_txt.text=Tspan.Days+SysMsgManager.GetMsg(17011);
			}
		}
		
	}
}
