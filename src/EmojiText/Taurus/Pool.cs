using System.Collections.Generic;

namespace EmojiText.Taurus
{
    /// <summary>
    /// Keeps released objects for reuse.
    /// </summary>
    public static class Pool<T>
    {
        private static readonly Stack<T> m_pool = new Stack<T>();

        public static void Release(T item)
        {
            m_pool.Push(item);
        }
    }
}
