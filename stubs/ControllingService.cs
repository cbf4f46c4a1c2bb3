// Stand-in for the controlling service of the desktop service (004): it holds the hook
// Local\__TELVABEX_SERV__ (a named pipe) and asks the connected daemon to stop, on Enter or after
// the given number of seconds.
using System.IO.Pipes;

namespace Stubs;

public static class ControllingService
{
    public const string HookName = "Local\\__TELVABEX_SERV__";

    public static void Run(int seconds)
    {
        using var hook = new NamedPipeServerStream(HookName, PipeDirection.Out, 1);
        Console.WriteLine("Aguardando o daemon no gancho " + HookName + "...");
        hook.WaitForConnection();
        if (seconds > 0)
        {
            Console.WriteLine($"Daemon conectado; pedindo parada em {seconds} s.");
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
        }
        else
        {
            Console.WriteLine("Daemon conectado; tecle Enter para pedir a parada.");
            Console.ReadLine();
        }
        hook.WriteByte(1);
        hook.Flush();
        Console.WriteLine("Parada pedida.");
    }
}
