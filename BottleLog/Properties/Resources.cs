/*
 * Serves the program's bitmaps from the embedded resource set named
 * BottleLog.Properties.Resources. Each property asks the shared ResourceManager for the object
 * stored under its own name and casts it to Bitmap. The manager is built on first use and kept in
 * resourceMan, so later reads reuse it. Every property read does a fresh lookup.
 */
using System.Drawing;
using System.Resources;

namespace BottleLog.Properties
{
    /// <summary>The program's images, read from Resources.resx.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BottleLog.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A name missing from the resource set makes GetObject return null, so the property
        /// returns null. A resource that exists but is not a bitmap makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private static Bitmap Image(string name) { return (Bitmap)ResourceManager.GetObject(name); }

        internal static Bitmap Calendar_40 { get { return Image("Calendar_40"); } }
        internal static Bitmap barcode_scanner { get { return Image("barcode_scanner"); } }
        internal static Bitmap d { get { return Image("d"); } }
        internal static Bitmap delete1 { get { return Image("delete1"); } }
        internal static Bitmap hint { get { return Image("hint"); } }
        internal static Bitmap export { get { return Image("export"); } }
        internal static Bitmap m { get { return Image("m"); } }
        internal static Bitmap question_mark { get { return Image("question_mark"); } }
        internal static Bitmap redTriangle_red { get { return Image("redTriangle_red"); } }
        internal static Bitmap search_32 { get { return Image("search_32"); } }
        internal static Bitmap visible { get { return Image("visible"); } }
        internal static Bitmap warning { get { return Image("warning"); } }
    }
}
