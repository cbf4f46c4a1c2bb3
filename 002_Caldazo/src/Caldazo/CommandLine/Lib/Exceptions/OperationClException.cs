/*
 * Base of the errors that OperationRunner reports as command-line failures.
 * OperationNotFoundException is thrown when neither a named nor a default operation exists.
 */
namespace Caldazo.CommandLine.Lib.Exceptions;

public abstract class OperationClException : Exception
{
    protected OperationClException(String errorMessage) : base(errorMessage)
    {
    }
}

class OperationNotFoundException : OperationClException
{
    public OperationNotFoundException(String operationName) : base($"A operação '{operationName}' não foi encontrada.")
    {

    }
}
