/*
 * Hides Main's movie image, records in PlayerPrefs that the CG has played, and broadcasts the
 * close-movie message. It does nothing when Main has no movie image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 点击开始动画
    /// </summary>
    public class BeginCGCommand
    {
        public static void Execute()
        {
            RawImage imgMovie = Main.Instance.imgMovie;
            if (imgMovie == null)
                return;

            OnCloseClick();
        }

        private static void OnCloseClick()
        {
            Main.Instance.imgMovie.gameObject.SetActive(false);
            PlayerPrefs.SetInt("IsCGPlayed", 1);
            Messenger.Broadcast(MsgID.MsgID_CLOSE_MOVIE);
        }

    }
}
