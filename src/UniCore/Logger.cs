namespace UniCore
{
    /// <summary>
    /// A tagged logger printing through UnityEngine.Debug as "[tag] text". The text is passed
    /// through string.Format only when arguments are given, so braces in plain text are safe.
    /// </summary>
    public class Logger
    {
        private string m_tag;

        public Logger(string tag)
        {
            m_tag = tag;
        }

        public void Debug(string format, params object[] args)
        {
            UnityEngine.Debug.Log(Format(format, args));
        }

        public void Info(string format, params object[] args)
        {
            UnityEngine.Debug.Log(Format(format, args));
        }

        public void Warning(string format, params object[] args)
        {
            UnityEngine.Debug.LogWarning(Format(format, args));
        }

        public void Error(string format, params object[] args)
        {
            UnityEngine.Debug.LogError(Format(format, args));
        }

        private string Format(string format, object[] args)
        {
            string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
            return "[" + m_tag + "] " + text;
        }
    }
}
