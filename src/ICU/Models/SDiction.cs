namespace ICU.Models
{
    /// <summary>
    /// 字典项
    /// </summary>
    public class SDiction
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
