using System.Collections.Generic;

namespace EmojiText.Taurus
{
    /// <summary>
    /// Reuses lists: Get hands out an empty one, Release clears it and keeps it for the next Get.
    /// </summary>
    public static class ListPool<T>
    {
        private static readonly Stack<List<T>> m_pool = new Stack<List<T>>();

        public static List<T> Get()
        {
            return m_pool.Count > 0 ? m_pool.Pop() : new List<T>();
        }

        public static void Release(List<T> list)
        {
            list.Clear();
            m_pool.Push(list);
        }
    }
}
