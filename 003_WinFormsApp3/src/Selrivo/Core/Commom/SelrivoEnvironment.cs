using System.Configuration;

namespace Selrivo.Core.Commom
{
    public static class SelrivoEnvironment
    {
        /// <summary>
        /// The web API's base address, from the setting WebApiAddress.
        /// </summary>
        public static string WebApiAddress
        {
            get { return ConfigurationManager.AppSettings["WebApiAddress"]; }
        }
    }
}
