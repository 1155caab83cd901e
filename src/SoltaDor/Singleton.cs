namespace SoltaDor
{
    /// <summary>
    /// Plain (non-MonoBehaviour) singleton, created on first use of Instance.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new T();
                }
                return s_instance;
            }
        }
    }
}
