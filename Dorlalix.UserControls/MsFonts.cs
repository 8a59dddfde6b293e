namespace Dorlalix.UserControls
{
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Holds one font family built from an embedded font resource.
    /// </summary>
    internal static class MsFonts
    {
        private static System.Drawing.FontFamily _familyPTSans;

        // Built once and kept: the family stops working once its collection is collected, and
        // under libgdiplus a second collection of the same font can leave its text undrawn.
        private static PrivateFontCollection pfc;

        [DllImport("gdi32.dll", EntryPoint = "AddFontMemResourceEx")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

        public static System.Drawing.FontFamily familyPTSans
        {
            get
            {
                return _familyPTSans;
            }
        }

        /// <summary>
        /// Must run before familyPTSans is read. If it fails, the error is shown in a message box
        /// and familyPTSans stays null.
        /// </summary>
        public static void BuildFontFamily()
        {
            if (_familyPTSans != null)
                return;
            try
            {
                _familyPTSans = BuildFontFamily(Dorlalix.UserControls.Properties.Resources.PTS55F);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        private static System.Drawing.FontFamily BuildFontFamily(byte[] fontdata)
        {
            int datalen = fontdata.Length;
            IntPtr fontmem = Marshal.AllocCoTaskMem(datalen);
            Marshal.Copy(fontdata, 0, fontmem, datalen);
            uint cFonts = 0;
            // Registers the font with GDI as well as loading it into the private collection below.
            AddFontMemResourceEx(fontmem, (uint)fontdata.Length, IntPtr.Zero, ref cFonts);
            pfc = new PrivateFontCollection();
            pfc.AddMemoryFont(fontmem, datalen);
            Marshal.FreeCoTaskMem(fontmem);
            // Expects at least one family in the resource and returns the first.
            System.Drawing.FontFamily family = pfc.Families[0];
            // libgdiplus draws no text in a private family, so an installed one of that name wins.
            foreach (System.Drawing.FontFamily installed in new InstalledFontCollection().Families)
                if (installed.Name == family.Name)
                    return installed;
            return family;
        }
    }
}
