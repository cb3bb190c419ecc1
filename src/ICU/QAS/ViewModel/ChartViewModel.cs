/*
 * Builds a charting-toolkit Chart in code and rebuilds its series whenever the chart type or the
 * series list is reassigned. The title, legend title and series list live on a ChartModel. The
 * chart is created on the first rebuild and exposed through MainChart. Each series reaches its
 * data and title only through bindings with indexed paths into SeriesModels, so the chart reads
 * the view model through its DataContext and not by copying the values.
 */
using System.Collections.Generic;
using ICU.QAS.ViewModel.BaseViewModel;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using ICU.Models.QAS;


namespace ICU.QAS.ViewModel
{
    public class ChartViewModel: WorkspaceViewModel
    {
        /// <summary>
        /// The single store behind Title, LegendTitle and SeriesModels. The getters and setters
        /// read and write it directly.
        /// </summary>
        ChartModel m_Model = new ChartModel();

        #region 构造函数
        /// <summary>
        /// Nothing is built here, so MainChart stays null until SelectedType or SeriesModels is
        /// first changed.
        /// </summary>
        public ChartViewModel()
        {

        }

        #region 属性
        /// <summary>
        /// 图表类型
        /// </summary>
        int m_SelectedType;
        /// <summary>
        /// The value is cast to ChartType; 0, the starting value, and anything outside 1 to 7 give
        /// a chart with no series. Setting the value it already has does not rebuild.
        /// </summary>
        public int SelectedType
        {
            get { return m_SelectedType; }
            set
            {
                if (m_SelectedType != value)
                {
                    m_SelectedType = value;
                    ResetSeries();
                }
            }
        }

        
        /// <summary>
        /// 图表标题
        /// </summary>
        public override string Title
        {
            get { return m_Model.Title; }
            set
            {
                if (m_Model.Title != value)
                {
                    m_Model.Title = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        
        public string LegendTitle
        {
            get { return m_Model.LegendTitle; }
            set
            {
                if (m_Model.LegendTitle != value)
                {
                    m_Model.LegendTitle = value;
                    this.RaisePropertyChanged("LegendTitle");
                }
            }
        }

        /// <summary>
        /// 图表模型
        /// </summary>
        public List<ChartSeriesModel> SeriesModels
        {
            get { return m_Model.SeriesModels; }
            // The comparison is by reference, so only assigning a different list rebuilds the
            // series; adding to or removing from the current list in place does not.
            set
            {
                if (m_Model.SeriesModels != value)
                {
                    m_Model.SeriesModels = value;
                    ResetSeries();
                }
            }
        }

        Chart m_Chart;
        public Chart MainChart
        {
            get { return m_Chart; }
            set
            {
                if (m_Chart != value)
                {
                    m_Chart = value;
                    this.RaisePropertyChanged("MainChart");
                }
            }  
        }
        #endregion

        /// <summary>
        /// Numbering starts at 1, so SelectedType 5 maps to LineSeries and the default 0 matches no
        /// member.
        /// </summary>
        enum ChartType : byte
        {
            AreaSeries=1,
            BarSeries,
            BubbleSeries,
            ColumnSeries,
            LineSeries,
            PieSeries,
            ScatterSeries
        }

        /// <summary>
        /// Recreates one series per entry of SeriesModels for the current chart type, and creates
        /// the chart itself on the first call.
        /// </summary>
        void ResetSeries()
        {
            if (m_Chart == null)
            {
                Chart chart = new Chart();
                // These bindings have no Source, so they resolve against the chart's inherited
                // DataContext, which must be this view model for Title and LegendTitle to appear.
                chart.SetBinding(Chart.TitleProperty, new Binding("Title"));
                chart.SetBinding(Chart.LegendTitleProperty, new Binding("LegendTitle"));
                // Going through the property raises MainChart's change notification, so a view
                // bound to it can show the new chart.
                this.MainChart = chart;
            }

            // A null list leaves the existing series untouched. Clearing before re-adding keeps
            // exactly one series per model, in the same order, or none while the type is not 1 to 7.
            if (SeriesModels != null)
            {
                m_Chart.Series.Clear();
                for (int i = 0; i < SeriesModels.Count; i++)
                {
                    DataPointSeries series = GetSeries(i, m_SelectedType);
                    if (series != null)
                        m_Chart.Series.Add(series);
                }
            }
        }

        /// <summary>
        /// Creates an unbound series of the type given by iType and binds it to the model at
        /// iIndex, or returns null for an unknown type. For example, iIndex 2 and iType 4 give a
        /// ColumnSeries whose items come from SeriesModels[2].Data and whose title comes from
        /// SeriesModels[2].Title.
        /// </summary>
        DataPointSeries GetSeries(int iIndex, int iType)
        {
            DataPointSeries ser = null;
            switch ((ChartType)iType)
            {
                case ChartType.AreaSeries:
                    ser = new AreaSeries();
                    break;
                case ChartType.BarSeries:
                    ser = new BarSeries();
                    break;
                case ChartType.BubbleSeries:
                    ser = new BubbleSeries();
                    break;
                case ChartType.ColumnSeries:
                    ser = new ColumnSeries();
                    break;
                case ChartType.LineSeries:
                    ser = new LineSeries();
                    break;
                case ChartType.PieSeries:
                    ser = new PieSeries();
                    break;
                case ChartType.ScatterSeries:
                    ser = new ScatterSeries();
                    break;
                default:
                    break;
            }
            if (ser != null)
            {
                ser.IsSelectionEnabled = true;
                // Each data item must expose Key for the independent axis and Value for the
                // dependent axis; a KeyValuePair fits this.
                ser.IndependentValuePath="Key";
                ser.DependentValuePath= "Value";
                // The index is written into the path when the series is made, so after reordering
                // SeriesModels the series follow the new positions only once they are rebuilt.
                ser.SetBinding(DataPointSeries.ItemsSourceProperty, new Binding("SeriesModels[" + iIndex + "].Data"));
                ser.SetBinding(DataPointSeries.TitleProperty, new Binding("SeriesModels[" + iIndex + "].Title"));
            }
            return ser;
        }

        /// <summary>
        /// Adds nothing to the base behaviour when the parent closes.
        /// </summary>
        protected override void OnParentClosing(object sender)
        {
            base.OnParentClosing(sender);
        }
        #endregion //构造函数
    }
}
