using System;

namespace ICU.Models.QAS
{
    /// <summary>
    /// KPI查询的一行
    /// </summary>
    public class KpiModel
    {
        /// <summary>
        /// 住院号
        /// </summary>
        public string ZhuyuanID { get; set; }

        /// <summary>
        /// 病人姓名
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string XingBie { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        public decimal? NianLing { get; set; }

        /// <summary>
        /// 床号
        /// </summary>
        public string BedCode { get; set; }

        /// <summary>
        /// 医生
        /// </summary>
        public string YS { get; set; }

        /// <summary>
        /// 护士
        /// </summary>
        public string HS { get; set; }

        /// <summary>
        /// 诊断
        /// </summary>
        public string Zd { get; set; }

        /// <summary>
        /// 入ICU时间
        /// </summary>
        public DateTime IntoIcuTime { get; set; }

        /// <summary>
        /// 异常转科
        /// </summary>
        public bool IsOutICU { get; set; }
    }
}
