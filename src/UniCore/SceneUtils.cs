using UnityEngine;

namespace UniCore
{
    public static class SceneUtils
    {
        /// <summary>
        /// The first object named name below root at any depth (depth first, inactive objects
        /// included), or null. root itself is not matched.
        /// </summary>
        public static GameObject FindChild(GameObject root, string name)
        {
            if (root == null)
            {
                return null;
            }
            Transform found = FindChild(root.transform, name);
            return found != null ? found.gameObject : null;
        }

        private static Transform FindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
                Transform found = FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
