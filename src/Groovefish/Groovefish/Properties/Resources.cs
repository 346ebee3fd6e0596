/*
 * Each read of the property decodes a fresh bitmap from the embedded resource, and the caller owns
 * it.
 */
using System.Drawing;

namespace Groovefish.Properties
{
    internal static class Resources
    {
        internal static Bitmap shark_bg_480x480
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("shark_bg_480x480.png")); }
        }
    }
}
