/*
 * Draws a logic bullet in the scene. Init picks the model from the bullet's config and starts
 * loading its asset. After that, both the load callback and every Update copy the world object's
 * position and facing onto the model's transform. The logic side calls OnBulletBomb to play the
 * configured explode act on the same entity.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Shows a bullet: its model (ConfSkillBullet.modelSn) follows the logic bullet, and the bomb
    /// act plays when it explodes.
    /// </summary>
    public class BulletEntity : Entity
    {
        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            SetModelSn((worldObj as BulletObject).CfgBullet.modelSn);
            // With no model config, nothing is loaded, m_transform stays null, and
            // FollowWorldObject returns early every frame.
            if (m_cfgModel != null)
            {
                LoadAsset(m_cfgModel.assetName, BundleType.Character);
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            // Places the model as soon as it exists, so it is not drawn at the prefab's own
            // position until the next Update.
            FollowWorldObject();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            FollowWorldObject();
        }

        public void OnBulletBomb()
        {
            BulletObject bullet = m_worldObj as BulletObject;
            if (bullet != null && !string.IsNullOrEmpty(bullet.CfgBullet.bombActName))
            {
                PlayAct(bullet.CfgBullet.bombActName);
            }
        }

        private void FollowWorldObject()
        {
            if (m_transform == null || m_worldObj == null)
            {
                return;
            }
            // World object coordinates are in hundredths of a unit.
            m_transform.position = (Vector3)(m_worldObj.transform.Position / (MnDouble)100);
            Vector3 forward = m_worldObj.transform.Forward;
            // A zero forward is skipped because it has no direction, so the model keeps its last
            // facing.
            if (forward != Vector3.zero)
            {
                m_transform.forward = forward;
            }
        }
    }
}
