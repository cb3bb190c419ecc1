using System;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using ICU;
using ICU.QAS;

namespace QASHost
{
    /// <summary>
    /// Does the host shell's part and no more: a window whose menu holds the plug-in's part,
    /// captioned through the plug-in's exported IResource; choosing it runs the part.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var app = new Application();
            var container = new CompositionContainer(new AssemblyCatalog(typeof(QASPart).Assembly));
            IResource resource = container.GetExportedValue<IResource>();

            var part = new QASPart();
            var item = new MenuItem { Header = resource.GetString(part.DisplayName) };
            item.Click += (s, e) => part.Execute();
            var menu = new Menu();
            if (part.IsVisible)
                menu.Items.Add(item);

            app.Run(new Window { Title = "ICU", Width = 400, Height = 200, Content = menu });
        }
    }
}
