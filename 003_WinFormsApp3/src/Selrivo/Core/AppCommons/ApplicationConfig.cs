namespace Selrivo.Core.AppCommons
{
    public static class ApplicationConfig
    {
        /// <summary>
        /// The running program's version, as major.minor.build.
        /// </summary>
        public static string ProductVersion
        {
            get { return typeof(ApplicationConfig).Assembly.GetName().Version.ToString(3); }
        }
    }
}
