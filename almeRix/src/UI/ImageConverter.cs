/*
 * Converts a System.Drawing.Image into an OLE IPictureDisp by subclassing AxHost, whose protected
 * static GetIPictureDispFromPicture does the conversion.
 */
using System.Windows.Forms;

namespace almeRix.UI
{
    public class ImageConverter : AxHost
    {
        public ImageConverter() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
		{
		}

        [System.CLSCompliant(false)]
        public static stdole.IPictureDisp ImageToIpicture(System.Drawing.Image image)
        {
            return (stdole.IPictureDisp) GetIPictureDispFromPicture(image);
        }

    }
}
