/*
 * Marks a class as a runnable operation under a name, which OperationRunner matches without regard
 * to case. Within one loaded assembly, at most one marked class may set IsDefault.
 */
namespace Caldazo.CommandLine.Lib.Attributes;

public class OperationAttribute : System.Attribute
{
    private readonly string _operationName;
    private readonly string _description;

    public OperationAttribute(string operationName, string description)
    {
        if (operationName == null)
        {
            throw new ArgumentNullException("operationName");
        }

        if (description == null)
        {
            throw new ArgumentNullException("description");
        }
        _operationName = operationName;
        _description = description;
    }

    public String OperationName { get { return _operationName; } }
    /// <summary>
    /// When true, the class runs when the first argument names no loaded operation.
    /// </summary>
    public Boolean IsDefault { get; set; }
}
