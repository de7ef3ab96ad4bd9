/*
 * Lists the names of all font families installed on the machine, copying them into a new list
 * before disposing the collection that supplied them.
 */
using System.Collections.Generic;
using System.Drawing.Text;

namespace TweakAPI.Info
{
    public static class Fonts
    {
        public static List<string> EnumerateFonts()
        {
            List<string> fonts = new List<string>();
            InstalledFontCollection installedFonts = new InstalledFontCollection();

            foreach (var font in installedFonts.Families)
            {
                fonts.Add(font.Name);
            }

            installedFonts.Dispose();
            return fonts;
        }
    }
}
