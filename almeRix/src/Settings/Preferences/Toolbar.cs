/*
 * Stored layout of a toolbar: whether it has been configured, its position and row index, its
 * bounds as left, top, width and height, and its visibility, each as a plain XML element.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class Toolbar
    {
        /// <summary>
        /// False until set, so a freshly created Toolbar reads as not configured, with every number
        /// zero and Visible false.
        /// </summary>
        private bool configured;
        [XmlElement("configured")]
        public bool Configured { get => configured; set => configured = value; }

        private long position;
        [XmlElement("position")]
        public long Position { get => position; set => position = value; }

        private int rowIndex;
        [XmlElement("rowIndex")]
        public int RowIndex { get => rowIndex; set => rowIndex = value; }

        private int left;
        [XmlElement("left")]
        public int Left { get => left; set => left = value; }

        private int top;
        [XmlElement("top")]
        public int Top { get => top; set => top = value; }

        private int width;
        [XmlElement("width")]
        public int Width { get => width; set => width = value; }

        private int height;
        [XmlElement("height")]
        public int Height { get => height; set => height = value; }

        private bool visible;
        [XmlElement("visible")]
        public bool Visible { get => visible; set => visible = value; }
    }
}
