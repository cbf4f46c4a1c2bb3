using System;
using Selrivo.Core.LottoDebugger;

namespace TelvaBex.Service.App.Bundles
{
    /// <summary>
    /// An exception that escapes a worker thread ends the process; it is logged first.
    /// </summary>
    public static class ThreadBundle
    {
        public static void Setup()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                SelrivoDebugger.Instance.Log(1, "ERRO:");
                SelrivoDebugger.Instance.Log(1, e.ExceptionObject.ToString());
            };
        }
    }
}
