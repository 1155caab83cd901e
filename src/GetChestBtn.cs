/*
 * Turns a held press into a stream of lottery-click events: one is broadcast on press, then
 * repeats start after a 0.5 s hold and fire every altnateTime seconds while
 * LotteryModel.Instance.HasEnoughAuto stays true. The pointer handlers drive StartPress and
 * CancelPress, and Update counts the timers down. On release or disable, HasHHit is cleared and,
 * if DropLessCount() is above zero, the count is sent 0.1 s later.
 */
using UnityEngine;

using SoltaDor;
using static SoltaDor.GameLog;

public class GetChestBtn : MonoBehaviour
{
    private bool m_isPress = false;

    private float timer = 0;
    //初始点击间隔
    [Header("初始点击间隔")]
    private float delayTime = 0.5f;

    //每次触发间隔
    [Header("每次触发间隔")]
    public float altnateTime = 0.5f;

    //松开
    public void OnPointerUp()
    {
        CancelPress();
    }

    //全局开关
    public bool IsButtonUsable { get { return LotteryModel.Instance.HasEnoughAuto; } }

    private void OnDisable()
    {
        //禁用该组件时，重置，避免影响下次按钮点击事件回调

         CancelPress();
    }

    //按下
    public void OnPointerDown()
    {
        StartPress();
    }

    private void Update()
    {
        // Both the hold flag and HasEnoughAuto are checked every frame, so repeats stop as soon as
        // either turns false.
        if (IsButtonUsable && m_isPress)
        {
            delayTime -= Time.deltaTime;

            if (delayTime < 0)
            {
                // timer only counts down after delayTime has gone negative.
                timer -= Time.deltaTime;

                if (timer <= 0)
                {
                    Messenger.Broadcast(NormalEvent.DayLotteryBtnClick);

                    //重置时间
                    timer = altnateTime;
                        // Set only by repeat clicks, never by the first click in StartPress;
                        // CancelPress clears it.
                        LotteryModel.Instance.HasHHit = true;

                }
            }
        }

    }
 
    private void StartPress()
    {
        // Restores the 0.5 s hold delay on each new press.
        delayTime = 0.5f;
        m_isPress = true;

        LandaVel.Debug("按下");

            LotteryModel.Instance.FromTypeToCount(LotteryModel.Instance.DayType);

        if (IsButtonUsable && m_isPress)
        {
            Messenger.Broadcast(NormalEvent.DayLotteryBtnClick);
        }


    }
 
    private void CancelPress()
    {
       
        m_isPress = false;
        LandaVel.Debug("抬起");

        LotteryModel.Instance.HasHHit = false;

        // Invoke looks SendInfo up by name, so renaming that method stops the send without a
        // compile error.
        if (LotteryModel.Instance.DropLessCount() > 0)
            {
                Invoke("SendInfo",0.1f);
            }
  
    }

        private void SendInfo()
        {
            LotteryModule.Instance.SendLotteryCount();
            
        }
}
