using System;
using System.IO.Pipes;
using System.Threading;

namespace TelvaBex.Service.App.Management
{
    /// <summary>
    /// Connects to the named pipe that the controlling service holds under the hook's name. The
    /// service asks to stop by writing to it; going away closes it. Either raises OnHangerQuit.
    /// </summary>
    public class InterProcHookClient
    {
        private const int _CONNECT_TIMEOUT = 5000;
        private readonly NamedPipeClientStream _pipe;

        public event EventHandler OnHangerQuit;

        public InterProcHookClient(string name)
        {
            _pipe = new NamedPipeClientStream(".", name, PipeDirection.In);
            _pipe.Connect(_CONNECT_TIMEOUT);

            var listener = new Thread(() =>
            {
                _pipe.ReadByte();
                _pipe.Dispose();
                OnHangerQuit?.Invoke(this, EventArgs.Empty);
            });
            listener.IsBackground = true;
            listener.Start();
        }
    }
}
