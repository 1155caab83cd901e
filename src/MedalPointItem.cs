/*
 * Drives one medal point tile. Init shows either its unlocked front or its locked back, and UpAmi
 * starts a timed reveal. The reveal is a chain of DOTween OnComplete callbacks and string-named
 * Invoke calls: the back turns edge-on, the faces swap, a borrowed floating label grows to double
 * size and shrinks back, rises, then hides and is removed from MedalModel.Instance.index. The tile
 * flagged as the last of its batch calls MedalModel.Instance.ReplaceInfo as soon as its label
 * appears.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SoltaDor;

public class MedalPointItem : MonoBehaviour
    {
        public Image light, back, frontBg, frontIcon;
        public Transform m_front, m_back;
        /// <summary>
        /// Set by UpAmi and true only for the last tile of a batch, which is the one that calls
        /// ReplaceInfo.
        /// </summary>
        private bool HasEnd;

        private msg.DCloakPoint conf;
        /// <summary>
        /// Floating label borrowed for the current reveal; every callback in the chain reads it, so
        /// it must stay assigned until SetAniDown runs.
        /// </summary>
        private Transform m_obj;

        public void Init(msg.DCloakPoint conf)
        {
            if(conf == null)
            {
                return;
            }

            this.conf = conf;

            m_front.gameObject.SetActive(conf.unlock);
            m_back.gameObject.SetActive(!conf.unlock);
            light.gameObject.SetActive(!conf.unlock);

            if (conf.unlock)
            {            	
                SetFrontInfo(true);
            }
            else
            {                
                // A locked tile keeps its front turned 90 degrees on Y, edge-on and unseen, so the
                // reveal only has to rotate it back to zero.
                m_back.localRotation = Quaternion.Euler(Vector3.zero);
                m_front.localRotation = Quaternion.Euler(new Vector3(0f, 90f));               
            }
        }

        private void SetFrontInfo(bool SetEnd = false)
        {
            if (SetEnd)
            {                
                m_front.localRotation = Quaternion.Euler(Vector3.zero);
            }

            // Sprite names come from the config; for example, quality 3 gives
            // "ui_medal_icon_quality003".
            ImageLoader.LoadSprite("ui_medal_icon_quality00" + conf.quality, frontBg);
            ImageLoader.LoadSprite("ui_medal_icon_" + conf.dPropValue.type, frontIcon);
        }

        public void OnButtonClick()
        {
            if (MedalModel.Instance.OpenPoints.Count > 0)
            {
                return;
            }
            if(!MedalModel.Instance.HasMatEnough(true))
            {
                return;
            }
        }

        public void UpAmi(int index,bool end , Transform obj)
        {
            // Only tiles still showing their back are animated.
            if(!m_back.gameObject.activeInHierarchy)
            {
            return;
            }
            m_obj = obj;
            m_obj.localScale = Vector3.zero;
            m_obj.position = transform.position;
            m_obj.gameObject.SetActive(false);
            light.gameObject.SetActive(false);
            HasEnd = end;
            // Staggers tiles by batch position, so index 3 starts after 0.3 s. Invoke looks the
            // method up by its string name, so renaming PlayAmi stops this call from working.
            Invoke("PlayAmi", index * 0.1f);
        }

        public void OpenFail()
        {
            Invoke("SetShakeScale", 0.25f);
        }

       private void PlayFirst()
        {
            transform.DOLocalMoveY(5, 0.1f, false).OnComplete(PlayAmi).SetRelative();
        }  

        private void PlayAmi()
        {
            if(!m_back.gameObject.activeInHierarchy)
            {
                return;
            }

            SetFrontInfo();
            // Turns the back edge-on over 0.1 s, and SetToFront then swaps the faces.
            m_back.DOLocalRotate(new Vector3(0f, 90f),0.1f,RotateMode.Fast).OnComplete(SetToFront);
        }

        private void SetToFront()
        {
            m_back.gameObject.SetActive(false);
            m_front.gameObject.SetActive(true);
            // The label must have a child named "Text" with a Text component.
            m_obj.Find("Text").GetComponent<Text>().text = "+" + (conf.dPropValue.value);
            m_front.DOLocalRotate(new Vector3(0f, 0f), 0.1f, RotateMode.Fast);
            Invoke("DownAmi",0.05f);
        }

        public void DownAmi()
        {
            m_obj.gameObject.SetActive(true);
            m_obj.transform.DOScale(2,0.1f).OnComplete(SetTxtAmi);
            // Runs as soon as the label starts growing, not after the text animation has finished.
            SendNextAmi();
        }

        private void SetTxtAmi()
        {
            m_obj.transform.DOScale(1, 0.1f).OnComplete(DelayTime);
        }

        private void DelayTime()
        {
            Invoke("TxtUp", 0.2f);
        }   

        private void TxtUp()
        {
            // Moves 100 units up from the current position, linearly over 0.3 s.
            m_obj.transform.DOLocalMoveY(100, 0.3f, false).OnComplete(SetAniDown).SetRelative().SetEase(Ease.Linear);
        }

        private void SetAniDown()
        {
            m_obj.gameObject.SetActive(false);
            // Removing the label from the list lets the controller's PointTxt hand it out again.
            MedalModel.Instance.index.Remove(m_obj);
        }

        private void SendNextAmi()
        {
            if(HasEnd)
            {
                MedalModel.Instance.ReplaceInfo();
            }
        }
    }
