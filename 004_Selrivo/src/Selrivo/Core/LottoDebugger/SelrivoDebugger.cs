using System;
using System.IO;

namespace Selrivo.Core.LottoDebugger
{
    /// <summary>
    /// The service's log: each message with the time, written to Output (set by IocBundle).
    /// </summary>
    public class SelrivoDebugger
    {
        private static readonly SelrivoDebugger _instance = new SelrivoDebugger();

        public static SelrivoDebugger Instance
        {
            get { return _instance; }
        }

        public TextWriter Output { get; set; }

        public void Log(int level, string message)
        {
            lock (this)
            {
                Output?.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{level}] {message}");
            }
        }
    }
}
