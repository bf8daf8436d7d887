/*
 * Serializable record holding a single plugin folder name, written as a name element.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class PluginFolder
    {
        private string name;

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
