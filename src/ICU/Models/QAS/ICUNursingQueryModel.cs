namespace ICU.Models.QAS
{
    /// <summary>
    /// ICU护理查询的一行: the KPI columns and the nursing query's own
    /// </summary>
    public class ICUNursingQueryModel : KpiModel
    {
        /// <summary>
        /// 主索引号
        /// </summary>
        public string Careid { get; set; }

        /// <summary>
        /// 科室
        /// </summary>
        public string KeShi { get; set; }

        /// <summary>
        /// 病区
        /// </summary>
        public string BingQu { get; set; }

        /// <summary>
        /// 费用缺项
        /// </summary>
        public string XX { get; set; }

        /// <summary>
        /// 手术名称
        /// </summary>
        public string Ssmc { get; set; }
    }
}
