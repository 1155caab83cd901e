using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// Two queues: a socket thread Pushes into one, the main thread calls Switch to take what
    /// has come so far and then Pops it until Empty.
    /// </summary>
    public class SwitchQueue<T>
    {
        private Queue<T> m_in;
        private Queue<T> m_out;
        private readonly object m_lock = new object();

        public SwitchQueue(int capacity)
        {
            m_in = new Queue<T>(capacity);
            m_out = new Queue<T>(capacity);
        }

        public void Push(T item)
        {
            lock (m_lock)
            {
                m_in.Enqueue(item);
            }
        }

        // Items not popped since the last Switch are kept ahead of the new ones.
        public void Switch()
        {
            lock (m_lock)
            {
                while (m_in.Count > 0)
                {
                    m_out.Enqueue(m_in.Dequeue());
                }
            }
        }

        public bool Empty()
        {
            return m_out.Count == 0;
        }

        public T Pop()
        {
            return m_out.Dequeue();
        }
    }
}
