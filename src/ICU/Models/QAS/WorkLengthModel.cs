using System;

namespace ICU.Models.QAS
{
    /// <summary>
    /// 住院时长的一行
    /// </summary>
    public class WorkLengthModel
    {
        public string P_Name { get; set; }

        public DateTime INTO_ICU_TIME { get; set; }

        public string Bed_Code { get; set; }

        public string O_Pdiagnosis { get; set; }

        public string P_Sex { get; set; }

        public decimal? P_Age { get; set; }

        public string ZhuyuanID { get; set; }

        public DateTime Instarttime { get; set; }

        /// <summary>
        /// 出科时间; null while the stay is open
        /// </summary>
        public DateTime? Inendtime { get; set; }

        /// <summary>
        /// 时长(天), two decimals
        /// </summary>
        public decimal Invalidity { get; set; }
    }
}
