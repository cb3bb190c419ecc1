/*
 * Holds a begin and end time as two-way-bindable nullable DateTime dependency properties and lets
 * the view's buttons move both ends together. Button_Click picks the step from the clicked
 * button's Name (one day or one month, back or forward) and applies that same step to both ends,
 * so for day steps the span between them keeps its length.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ICU.QAS.Common
{
    /// <summary>
    /// 开始结束时间选择控件
    /// </summary>
    public partial class DateTimeCtrl : UserControl
    {
        public Nullable<DateTime> BeginTime
        {
            get => (Nullable<DateTime>)GetValue(BeginTimeProperty);
            set => SetValue(BeginTimeProperty, value);
        }
        /// <summary>
        /// Both defaults are computed once, when the type's static fields initialize, so every
        /// control that never sets these properties starts from that same moment rather than from
        /// its own creation time; the begin default is one month before the moment the end default
        /// was taken.
        /// </summary>
        public static readonly DependencyProperty BeginTimeProperty = DependencyProperty.Register(
            "BeginTime",
            typeof(Nullable<DateTime>),
            typeof(DateTimeCtrl),
            new FrameworkPropertyMetadata(DateTime.Now.AddMonths(-1), FrameworkPropertyMetadataOptions.None) { BindsTwoWayByDefault = true }
        );

        public Nullable<DateTime> EndTime
        {
            get => (Nullable<DateTime>)GetValue(EndTimeProperty);
            set => SetValue(EndTimeProperty, value);
        }
        public static readonly DependencyProperty EndTimeProperty = DependencyProperty.Register(
            "EndTime",
            typeof(Nullable<DateTime>),
            typeof(DateTimeCtrl),
            new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.None) { BindsTwoWayByDefault = true }
        );

        public DateTimeCtrl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                // If either end is null the shift stops here, so an empty picker is never filled
                // in by these buttons.
                if (object.Equals(this.BeginTime, null) || object.Equals(this.EndTime, null))
                    return;

                // Names are compared in lower case, so btnLastMonth and BTNLASTMONTH both match,
                // and a button with any other name changes nothing. AddMonths clamps to the
                // month's last day: 31 March minus one month gives 28 or 29 February, and a step
                // forward from there gives 28 or 29 March, not 31.
                switch (btn.Name.ToLower())
                {
                    case "btnlastmonth":
                        // Begin is set before end and each set notifies on its own, so bound
                        // listeners briefly see begin moved while end has not yet moved.
                        this.BeginTime = this.BeginTime.Value.AddMonths(-1);
                        this.EndTime = this.EndTime.Value.AddMonths(-1);
                        break;
                    case "btnlastday":
                        this.BeginTime = this.BeginTime.Value.AddDays(-1);
                        this.EndTime = this.EndTime.Value.AddDays(-1);
                        break;
                    case "btnnextday":
                        this.BeginTime = this.BeginTime.Value.AddDays(1);
                        this.EndTime = this.EndTime.Value.AddDays(1);
                        break;
                    case "btnnextmonth":
                        this.BeginTime = this.BeginTime.Value.AddMonths(1);
                        this.EndTime = this.EndTime.Value.AddMonths(1);
                        break;
                }
            }
        }

    }
}
