using System;
using Selrivo.Core.LottoDebugger;

namespace Selrivo.Service.App.Bundles
{
    /// <summary>
    /// Wires the service's shared instances before any operation runs.
    /// </summary>
    public static class IocBundle
    {
        public static void Setup()
        {
            // The service's log is its console.
            SelrivoDebugger.Instance.Output = Console.Out;
        }
    }
}
