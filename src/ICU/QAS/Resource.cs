/*
 * Exports, through MEF, the IResource that reads strings from the StringResource table embedded in
 * this assembly. Each lookup uses the current culture, which starts as zh-cn and can be replaced
 * through the write-only CurrentCulture setter. GetImage returns null for every name.
 */
using System.Text;
using System.Globalization;
using System.Resources;
using System.Windows.Media;
using System.ComponentModel.Composition;
using System.Reflection;

namespace ICU.QAS
{
    [Export(typeof(IResource))]
    public class Resource : IResource
    {
        ResourceManager stringResource;
        CultureInfo culture = new CultureInfo("zh-cn");

        public Resource()
        {
            stringResource = new ResourceManager(
                "ICU.QAS.Resources.StringResource",
                typeof(Resource).Assembly);
        }

        public CultureInfo CurrentCulture
        {
            set { culture = value; }
        }

        public string GetString(string name)
        {
            // The stored culture is passed on every call, so a new CurrentCulture affects lookups
            // made after it is set.
            return stringResource.GetString(name, culture);
        }

        public ImageSource GetImage(string name)
        {
            return null;
        }
    }
}
