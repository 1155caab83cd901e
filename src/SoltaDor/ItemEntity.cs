/*
 * Shows a field item by loading its config's effect model asynchronously and placing it at the
 * logic item's position; an item with no model asset gets no object.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Shows an item lying on the battle field (ConfItem.modelAsset, an effect) where the logic
    /// item is.
    /// </summary>
    public class ItemEntity : Entity
    {
        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            ConfItem cfgItem = (worldObj as ItemObject).CfgItem;
            if (cfgItem == null || string.IsNullOrEmpty(cfgItem.modelAsset))
            {
                return;
            }
            GameObjectLoader.LoadAsync(AssetLoaderEx.GetBundleName(cfgItem.modelAsset, BundleType.Effect), cfgItem.modelAsset, (go) =>
            {
                // The load can finish after the entity was released, so the object is handed back
                // to the loader under the Item category it was loaded with.
                if (!m_init)
                {
                    GameObjectLoader.Destroy(go, GameObjectLoader.ObjectCategory.Item);
                    return;
                }
                m_gameObject = go;
                m_transform = go.transform;
                m_objectCategory = GameObjectLoader.ObjectCategory.Item;
                // Logic positions are divided by 100 for the scene, so 250 becomes 2.5.
                m_transform.position = (Vector3)(m_worldObj.transform.Position / (MnDouble)100);
            }, GameObjectLoader.ObjectCategory.Item);
        }
    }
}
