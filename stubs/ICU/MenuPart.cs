// Stand-in for the host shell's plug-in API (the program that loads this plug-in): the menu part
// base class, its attribute and the resource interface, as QASPart and Resource use them.
using System;
using System.Globalization;
using System.Windows.Media;

namespace ICU
{
    /// <summary>
    /// A menu entry of the host shell.
    /// </summary>
    public abstract class MenuPart
    {
        protected MenuPart(string name)
        {
            DisplayName = name;
        }

        public string DisplayName { get; protected set; }

        public string Icon { get; set; }

        public bool IsParentMenu { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// The host's rights check for a part; the stand-in shows every part.
        /// </summary>
        protected bool BasePartVisble(string name)
        {
            return true;
        }

        public virtual void Execute()
        {
        }
    }

    /// <summary>
    /// Places a menu part under the menu named by PreviousMenu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuPartAttribute : Attribute
    {
        public string PreviousMenu { get; set; }
    }

    /// <summary>
    /// The strings and images a plug-in exports to the host.
    /// </summary>
    public interface IResource
    {
        CultureInfo CurrentCulture { set; }

        string GetString(string name);

        ImageSource GetImage(string name);
    }
}
