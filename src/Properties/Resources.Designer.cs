namespace GalneVan.Widgets.BriroNex.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly-typed access to the images of Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceMan == null)
                    s_resourceMan = new ResourceManager("GalneVan.Widgets.BriroNex.Properties.Resources", typeof(Resources).Assembly);
                return s_resourceMan;
            }
        }

        internal static Bitmap mail { get { return (Bitmap)ResourceManager.GetObject("mail"); } }
        internal static Bitmap journal { get { return (Bitmap)ResourceManager.GetObject("journal"); } }
        internal static Bitmap calendar { get { return (Bitmap)ResourceManager.GetObject("calendar"); } }
        internal static Bitmap tasks { get { return (Bitmap)ResourceManager.GetObject("tasks"); } }
        internal static Bitmap notes { get { return (Bitmap)ResourceManager.GetObject("notes"); } }
        internal static Bitmap server1 { get { return (Bitmap)ResourceManager.GetObject("server1"); } }
        internal static Bitmap server3 { get { return (Bitmap)ResourceManager.GetObject("server3"); } }
        internal static Bitmap arrowEmailTracer { get { return (Bitmap)ResourceManager.GetObject("arrowEmailTracer"); } }
    }
}
