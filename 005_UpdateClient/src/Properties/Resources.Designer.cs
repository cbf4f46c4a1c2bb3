namespace UpdateClient.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("UpdateClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Updater
        {
            get { return (Bitmap)ResourceManager.GetObject("Updater"); }
        }

        internal static Bitmap UpdaterOk
        {
            get { return (Bitmap)ResourceManager.GetObject("UpdaterOk"); }
        }

        internal static Bitmap UpdaterError1
        {
            get { return (Bitmap)ResourceManager.GetObject("UpdaterError1"); }
        }
    }
}
