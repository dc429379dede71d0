using System.Drawing;

namespace ValvoRa.Properties
{
    // Blank placeholders for the missing art; their names hide what it showed.
    internal static class Resources
    {
        internal static Bitmap BitmapResource1 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource2 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource3 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource4 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource6 { get { return new Bitmap(16, 16); } }
        internal static Bitmap BitmapResource7 { get { return new Bitmap(16, 16); } }
        internal static Bitmap BitmapResource9 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource12 { get { return new Bitmap(16, 16); } }
        internal static Bitmap BitmapResource13 { get { return new Bitmap(16, 16); } }
        internal static Bitmap BitmapResource14 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource15 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource16 { get { return new Bitmap(24, 24); } }
        internal static Bitmap BitmapResource17 { get { return new Bitmap(24, 24); } }
    }
}
