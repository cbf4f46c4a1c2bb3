/*
 * Defines two test operations whose Execute stores the instance in a static LastRun field, so a
 * test can see which operation the runner chose and which option values it bound. Load clears both
 * fields, then builds a runner and loads the operations of this assembly. RunConsole captures what
 * RunConsoleApp prints. The tests cover case-insensitive names and option forms, falling back to
 * the default operation, the not-found error, and a string option that has no value.
 */
using Caldazo.CommandLine.Lib;
using Caldazo.CommandLine.Lib.Attributes;
using Caldazo.CommandLine.Lib.Operations;
using Xunit;

namespace Tests;

[Operation("echo", "Operação de teste")]
public class EchoOperation : IOperation
{
    /// <summary>
    /// This stays null until Execute runs. Because it is static, it keeps its value from one test
    /// to the next.
    /// </summary>
    public static EchoOperation? LastRun;

    [Option("-f", "--flag")]
    public bool Flag { get; set; }

    [Option("-n", "--name")]
    public string? Name { get; set; }

    public override void Execute() => LastRun = this;
}

/// <summary>
/// IsDefault makes this the operation that runs when the first token names no operation.
/// </summary>
[Operation("padrao", "Operação padrão de teste", IsDefault = true)]
public class DefaultOperation : IOperation
{
    public static DefaultOperation? LastRun;

    [Option("-v", "--verbose")]
    public bool Verbose { get; set; }

    public override void Execute() => LastRun = this;
}

public class OperationRunnerTests
{
    private static OperationRunner Load(params string[] args)
    {
        // Both fields are cleared here, so a value left by an earlier test cannot pass an
        // assertion.
        EchoOperation.LastRun = null;
        DefaultOperation.LastRun = null;
        var runner = new OperationRunner(args);
        runner.LoadOperations(typeof(OperationRunnerTests).Assembly);
        return runner;
    }

    private static string RunConsole(OperationRunner runner)
    {
        var output = new StringWriter();
        var previous = Console.Out;
        Console.SetOut(output);
        try { runner.RunConsoleApp(); }
        finally { Console.SetOut(previous); }
        return output.ToString();
    }

    [Fact]
    public void NamedOperationGetsFlagAndStringInAnyCaseAndForm()
    {
        // Upper-case name, upper-case short flag and mixed-case long option all match.
        Load("ECHO", "-F", "--Name", "Valor").Run();
        Assert.True(EchoOperation.LastRun!.Flag);
        Assert.Equal("Valor", EchoOperation.LastRun.Name);

        Load("echo", "--FLAG", "-n", "x").Run();
        Assert.True(EchoOperation.LastRun!.Flag);
        Assert.Equal("x", EchoOperation.LastRun.Name);
    }

    [Fact]
    public void UnknownFirstTokenRunsDefaultAndIsParsedAsOption()
    {
        // "-V" names no operation, so the default runs and the same token is bound to its -v
        // option.
        Load("-V").Run();
        Assert.Null(EchoOperation.LastRun);
        Assert.True(DefaultOperation.LastRun!.Verbose);
    }

    [Fact]
    public void WithNeitherNameNorDefaultRunConsoleAppPrintsNotFound()
    {
        var runner = Load("nada");
        // An assembly without a default operation resets the default.
        runner.LoadOperations(typeof(OperationRunner).Assembly);
        var output = RunConsole(runner);
        Assert.Contains("ERRO:", output);
        Assert.Contains("A operação 'nada' não foi encontrada.", output);
        // Null shows that the default from this test assembly no longer applies after the reload.
        Assert.Null(DefaultOperation.LastRun);
    }

    [Fact]
    public void StringOptionWithoutValueIsReportedByRunConsoleApp()
    {
        // "--name" is the last token, so it has no value. RunConsoleApp prints this as an error
        // instead of throwing, and Execute never runs.
        var output = RunConsole(Load("echo", "--name"));
        Assert.StartsWith("ERRO:", output);
        Assert.Null(EchoOperation.LastRun);
    }
}
