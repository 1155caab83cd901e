namespace SoltaDor
{
    /// <summary>
    /// These are lookup keys, not display text, so changing a value changes which parameter is
    /// read.
    /// </summary>
    public class ParamCons
    {
        /// <summary>
        /// 回收金币
        /// </summary>
        public const string RecoverGold = "recoverGold";

        /// <summary>
        /// 最大经验加成
        /// </summary>
        public const string bestDegree = "bestDegree";
    }
}
