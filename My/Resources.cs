/*
 * Gives typed access to the embedded resources through one cached ResourceManager.
 */
namespace My.Resources
{
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;

    [DebuggerNonUserCode]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and reused on every later access.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources));
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Looks the image up by its resource name and casts it to Bitmap.
        /// </summary>
        internal static Bitmap _2012_05_30_202028 => 
            (Bitmap) ResourceManager.GetObject("2012-05-30_202028");
    }
}
