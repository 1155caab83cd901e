/*
 * Presents a damage-over-time area from its DotObject. Init picks the model from the dot config
 * and starts loading it; once the asset arrives the model is placed at the logic position and
 * facing and plays the configured act.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Shows a damage-over-time area: its model (ConfSkillDot.modelSn) stands where the logic dot
    /// is, playing the dot's act.
    /// </summary>
    public class DotEntity : Entity
    {
        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            // worldObj must be a DotObject, since its dot config is read through this cast.
            SetModelSn((worldObj as DotObject).CfgDot.modelSn);
            if (m_cfgModel != null)
            {
                LoadAsset(m_cfgModel.assetName, BundleType.Character);
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            if (m_worldObj == null)
            {
                return;
            }
            // Logic positions are in hundredths of a scene unit; e.g. 250 becomes 2.5.
            m_transform.position = (Vector3)(m_worldObj.transform.Position / (MnDouble)100);
            Vector3 forward = m_worldObj.transform.Forward;
            // A zero forward has no direction, so the current facing is kept.
            if (forward != Vector3.zero)
            {
                m_transform.forward = forward;
            }
            string actName = (m_worldObj as DotObject).CfgDot.actName;
            if (!string.IsNullOrEmpty(actName))
            {
                PlayAct(actName);
            }
        }
    }
}
