using System.Drawing;

namespace DrabeTix.Properties
{
    // Blank placeholders for the missing art of the buttons and the language menu.
    internal static class Resources
    {
        internal static Bitmap floppy_disk_stop24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap floppy_disk_blue24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap help24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap gear24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap information24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap flag_germany { get { return new Bitmap(16, 16); } }
        internal static Bitmap flag_united_kingdom { get { return new Bitmap(16, 16); } }
    }
}
