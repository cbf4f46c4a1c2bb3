/*
 * Runs the service program's entry point in-process with Console.Out redirected, and checks what
 * it prints. The daemon test plays the controlling side of a local named pipe: the service
 * connects to it, has to keep running, and has to stop after one byte arrives. The other tests
 * cover an unknown operation name and reading the shipped daemon.config through XmlUtil.
 */
using System.IO.Pipes;
using Selrivo.Core.Lib;
using Selrivo.Core.ServiceApp.Operations;
using TelvaBex.Service.App.Operations;
using Xunit;

namespace Tests;

public class DesktopServiceTests
{
    private static string RunService(params string[] args)
    {
        var output = new StringWriter();
        var previous = Console.Out;
        Console.SetOut(output);
        // Invoke takes the argument list as an object array, so the string array is wrapped as the
        // single argument of the entry point; the finally block restores Console.Out even when the
        // entry point throws.
        try { typeof(DaemonOperation).Assembly.EntryPoint!.Invoke(null, new object[] { args }); }
        finally { Console.SetOut(previous); }
        return output.ToString();
    }

    [Fact]
    public void DaemonWaitsUntilTheControllingServiceAsksItToStop()
    {
        // The pipe server exists before the service starts, so the service's connection has
        // something to find.
        using var hook = new NamedPipeServerStream("Local\\__TELVABEX_SERV__", PipeDirection.Out, 1);
        var service = Task.Run(() => RunService("daemon"));
        hook.WaitForConnection();
        // The pause gives a daemon that doesn't wait time to return, so IsCompleted being false
        // shows that it is blocking.
        Thread.Sleep(1500);
        Assert.False(service.IsCompleted);

        hook.WriteByte(1);
        hook.Flush();
        // The ten-second bound makes a daemon that ignores the byte fail the test instead of
        // hanging it.
        Assert.True(service.Wait(TimeSpan.FromSeconds(10)));

        string log = service.Result;
        Assert.Contains("Aguardando  Tarefas dos clientes...", log);
        int stopping = log.IndexOf("Finalizando processo...");
        // IndexOf returns -1 when the text is absent, so stopping >= 0 checks presence; the
        // comparison checks that the stopping line comes before the finished line.
        Assert.True(stopping >= 0 && stopping < log.IndexOf("Processo finalizado!!!"));
    }

    [Fact]
    public void UnknownOperationIsLoggedAsNotFound()
    {
        string log = RunService("nada");
        Assert.Contains("ERRO:", log);
        Assert.Contains("A operação 'nada' não foi encontrada.", log);
    }

    [Fact]
    public void ShippedDaemonConfigReadsThroughXmlUtil()
    {
        var config = XmlUtil.ConvertXmlToModel<DaemonConfig>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "daemon.config")));
        Assert.Equal(new[] { "daemon" }, config.Operations);
    }
}
