/*
 * Holds the state shared by skill area marks. InitMark stores the mark type, style and parameter
 * array, and subclasses read the numbers back through GetMarkParams when they build meshes and
 * override SetCancelStyle to tint them.
 */
using UnityEngine;

namespace SoltaDor
{
    public class SkillAreaMarkBase : MonoBehaviour
    {
        protected readonly Color m_colorNormal = Color.white;
        protected readonly Color m_colorCancel = Color.gray;

        protected SkillAreaMarkType m_markType;
        protected MarkStyleType m_styleType;
        protected int[] m_markParams;

        public virtual void InitMark(SkillAreaMarkType markType, MarkStyleType styleType, int[] markParams)
        {
            m_markType = markType;
            m_styleType = styleType;
            m_markParams = markParams;
        }

        public virtual void SetCancelStyle(bool cancel)
        {
        }

        protected int GetMarkParams(int index)
        {
            // A parameter past the end of the array is logged and read as 0.
            if (index >= m_markParams.Length)
            {
                GameLog.Linchao.Error("SkillAreaMark 获取参数失败");
                return 0;
            }
            return m_markParams[index];
        }
    }
}
