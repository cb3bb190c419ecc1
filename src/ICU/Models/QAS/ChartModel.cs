using System.Collections.Generic;

namespace ICU.Models.QAS
{
    /// <summary>
    /// 图表模型
    /// </summary>
    public class ChartModel
    {
        /// <summary>
        /// 图表标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 图例标题
        /// </summary>
        public string LegendTitle { get; set; }

        /// <summary>
        /// 数据序列
        /// </summary>
        public List<ChartSeriesModel> SeriesModels { get; set; }
    }

    /// <summary>
    /// 图表的一个数据序列: each item's Key is the category, its Value the plotted value
    /// </summary>
    public class ChartSeriesModel
    {
        public string Title { get; set; }

        public List<KeyValuePair<string, double>> Data { get; set; }
    }
}
