namespace Selrivo.Core.CLLib.Operations;

public class OperationsConfig
{
    /// <summary>
    /// Exposed by the Operations getter as the same list, so callers can add or remove names
    /// directly.
    /// </summary>
    internal List<String> _operations;
    public OperationsConfig()
    {
        _operations = new List<string>();
    }

    public List<String> Operations { get { return _operations; } }

    public OperationsIdentifier Identifier { get; set; }
}

/// <summary>
/// Plain settings holder; nothing assigns meaning to Priority or ServerName.
/// </summary>
public class OperationsIdentifier
{
    public int Priority { get; set; }
    public string ServerName { get; set; }
}
