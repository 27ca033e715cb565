/*
 * The arrow images of the jog panels, each read from a PNG embedded from Resources/. The art is
 * missing: each PNG is a blank placeholder.
 */
using System.Drawing;

namespace QuanoRo.Properties
{
    internal static class Resources
    {
        internal static Bitmap RightArrow1 { get { return GetBitmap("RightArrow1"); } }
        internal static Bitmap LeftArrow2 { get { return GetBitmap("LeftArrow2"); } }
        internal static Bitmap UpArrow1 { get { return GetBitmap("UpArrow1"); } }
        internal static Bitmap DownArrow1 { get { return GetBitmap("DownArrow1"); } }
        internal static Bitmap ZUpArrow2 { get { return GetBitmap("ZUpArrow2"); } }
        internal static Bitmap ZDownArrow2 { get { return GetBitmap("ZDownArrow2"); } }

        private static Bitmap GetBitmap(string strName)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("QuanoRo.Resources." + strName + ".png"));
        }
    }
}
