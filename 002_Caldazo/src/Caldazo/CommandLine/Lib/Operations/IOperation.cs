/*
 * Base class for every operation; the runner sets its option properties, then calls Execute.
 */
using Selrivo.Core.CLLib.Operations;

namespace Caldazo.CommandLine.Lib.Operations;

 

public abstract class IOperation
{
    public OperationsIdentifier Identifier { get; set; }
    public abstract void Execute();
}
