#region
using System.Drawing;
#endregion

namespace SplashScreenNoCancel.Properties {
    // The form's images, embedded beside this file as PNGs and read back from the assembly.
    internal static class Resources {
        #region "PROPERTIES"

        internal static Bitmap x_24 {
            get { return LoadBitmap("x_24.png"); }
        }

        internal static Bitmap database_search_128 {
            get { return LoadBitmap("database_search_128.png"); }
        }

        #endregion

        #region "FORM MODULE LEVEL SUBROUTINES"

        private static Bitmap LoadBitmap(string pName) {
            // The stream stays open, as GDI+ reads from it for the bitmap's whole life.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources), pName));
        }

        #endregion
    }
}
