// Stand-in for Xceed's WPF toolkit (not served): a date and time typed as text.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Shows Value as text; text that parses as a date sets Value when the box loses focus.
    /// </summary>
    public class DateTimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(DateTime?),
            typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((DateTimePicker)d).Text = ((DateTime?)e.NewValue)?.ToString("yyyy-MM-dd HH:mm")));

        public DateTime? Value
        {
            get => (DateTime?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            DateTime value;
            if (DateTime.TryParse(Text, out value))
                Value = value;
        }
    }
}
