/*
 * Holds one blog entry of the publishing settings as an XML-serializable record. The title is kept
 * only in Base64 form in the title64 attribute, and Title encodes to and decodes from UTF-8
 * through that same field. The other properties map straight to elements.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class Blog
    {
        /// <summary>
        /// Backing store shared by Title64 and Title; it holds the Base64 text, not the plain
        /// title.
        /// </summary>
        private string title64string;
        [XmlAttribute("title64")]
        public string Title64 { get { return title64string; } set { title64string = value; } }

        [XmlIgnore()]
        public string Title
        {
            get
            {
                // Reading Title before either setter has run passes null here, which
                // Convert.FromBase64String rejects with an exception; text that is not valid
                // Base64 throws as well.
                byte[] data = Convert.FromBase64String(title64string);
                string decodedString = Encoding.UTF8.GetString(data);
                return decodedString;
            }
            set
            {
                // Example: "Home" becomes the UTF-8 bytes 48 6F 6D 65, stored as "SG9tZQ==".
                byte[] data = Encoding.UTF8.GetBytes(value);
                string encodedString = Convert.ToBase64String(data);
                title64string = encodedString;
            }
        }

        private string usePlugin;
        [XmlElement("usePlugin")]
        public string UsePlugin { get => usePlugin; set => usePlugin = value; }

        private string folderEntryID;
        [XmlElement("folderEntryID")]
        public string FolderEntryID { get => folderEntryID; set => folderEntryID = value; }

        private string folderStoreID;
        [XmlElement("folderStoreID")]
        public string FolderStoreID { get => folderStoreID; set => folderStoreID = value; }

        private bool pluginNotFound;
        [XmlElement("pluginNotFound")]
        public bool PluginNotFound { get => pluginNotFound; set => pluginNotFound = value; }
    }
}
