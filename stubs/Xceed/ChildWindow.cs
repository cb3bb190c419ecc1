// Stand-in for Xceed's WPF toolkit (not served): a child window shown inside a WindowContainer.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Primitives;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Hidden until Show; Close hides it again and raises Closed. Its caption bar holds a close
    /// button above the content.
    /// </summary>
    public class ChildWindow : ContentControl
    {
        public ChildWindow()
        {
            Visibility = Visibility.Collapsed;

            var close = new FrameworkElementFactory(typeof(Button));
            close.SetValue(ContentProperty, "×");
            close.SetValue(DockPanel.DockProperty, Dock.Top);
            close.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
            close.AddHandler(Button.ClickEvent, new RoutedEventHandler((s, e) => Close()));
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.SetValue(Panel.BackgroundProperty, Brushes.White);
            panel.AppendChild(close);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(ChildWindow)) { VisualTree = panel };
        }

        public event EventHandler Closed;

        /// <summary>
        /// Setting DialogResult here only stores it. In Xceed's toolkit, setting it also closes the
        /// window.
        /// </summary>
        public bool? DialogResult { get; set; }

        public bool IsModal { get; set; }

        public void Show()
        {
            Visibility = Visibility.Visible;
            var container = Parent as WindowContainer;
            if (container != null && IsModal)
                container.Background = container.ModalBackgroundBrush;
        }

        public void Close()
        {
            Visibility = Visibility.Collapsed;
            var container = Parent as WindowContainer;
            if (container != null)
                container.Background = null;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
