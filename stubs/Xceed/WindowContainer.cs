// Stand-in for Xceed's WPF toolkit (not served): the canvas that hosts child windows.
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// While a modal ChildWindow is shown, the canvas is painted with ModalBackgroundBrush, which
    /// also keeps clicks from reaching what lies under it.
    /// </summary>
    public class WindowContainer : Canvas
    {
        public Brush ModalBackgroundBrush { get; set; }
    }
}
