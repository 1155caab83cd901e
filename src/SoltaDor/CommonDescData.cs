using msg;
namespace SoltaDor
{
    /// <summary>
    /// Input for a description panel: a message sn or an explicit title and description, plus a
    /// maximum width.
    /// </summary>
    public class CommonDescData
    {
        /// <summary>
        /// 描述的SN,给空值表示不是表格中的描述
        /// </summary>
        public int msgSn;
        /// <summary>
        /// 具体描述类型字段 标题
        /// </summary>
        public string title;
        /// <summary>
        /// 具体描述类型字段 描述
        /// </summary>
        public string desc;
        /// <summary>
        /// 具体描述类型字段 允许的最大宽度
        /// </summary>
        public float maxWidth;
    }
}
