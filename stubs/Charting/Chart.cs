// Stand-in for the WPF Toolkit's charting (a renderer, not served): it holds the chart's titles
// and series as ChartViewModel sets them, and draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>
    /// This stub has no template or style, so nothing is drawn, unlike the toolkit's Chart, which
    /// renders its title, legend and series.
    /// </summary>
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart));

        public static readonly DependencyProperty LegendTitleProperty =
            DependencyProperty.Register("LegendTitle", typeof(object), typeof(Chart));

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public object LegendTitle
        {
            get => GetValue(LegendTitleProperty);
            set => SetValue(LegendTitleProperty, value);
        }

        public Collection<DataPointSeries> Series { get; } = new ObservableCollection<DataPointSeries>();
    }

    public abstract class DataPointSeries : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(DataPointSeries));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }

        public bool IsSelectionEnabled { get; set; }
    }

    /// <summary>
    /// These series plot nothing here, unlike the toolkit's.
    /// </summary>
    public class AreaSeries : DataPointSeries { }

    public class BarSeries : DataPointSeries { }

    public class BubbleSeries : DataPointSeries { }

    public class ColumnSeries : DataPointSeries { }

    public class LineSeries : DataPointSeries { }

    public class PieSeries : DataPointSeries { }

    public class ScatterSeries : DataPointSeries { }
}
