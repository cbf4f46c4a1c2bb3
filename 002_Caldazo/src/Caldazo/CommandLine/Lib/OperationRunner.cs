/*
 * Turns command-line arguments into a configured operation object and runs it. LoadOperations
 * scans an assembly for classes marked with OperationAttribute and records them in a process-wide
 * registry, so it must be called before Run. The first argument is treated as an operation name;
 * if no name matches, the default operation is used and that argument is parsed as an option
 * instead. Remaining arguments are matched to OptionAttribute properties: bool options become
 * true, and string options take the next argument as their value.
 */
using Caldazo.CommandLine.Lib.Attributes;
using Caldazo.CommandLine.Lib.Exceptions;
using Caldazo.CommandLine.Lib.Extensions;
using Caldazo.CommandLine.Lib.Operations;
using System.Reflection;

namespace Caldazo.CommandLine.Lib;

 

public class OperationRunner
{
    private readonly IEnumerable<String> _args;
    /// <summary>
    /// Static singleton shared by every runner. Loading another assembly adds to the map but resets
    /// the default type to that assembly's default, or to null if it has none.
    /// </summary>
    private class OperationContainer
    {
        private static readonly OperationContainer _instance;

        private readonly IDictionary<String, Type> _operationTypesMap;
        private Type _defaultOperationType;

        static OperationContainer()
        {
            _instance = new OperationContainer();
        }

        private OperationContainer()
        {
            _operationTypesMap = new Dictionary<String, Type>();
        }

        public static OperationContainer Instance
        {
            get { return _instance; }
        }

        public IOperation CreateOperationByName(String operationName)
        {
            if (operationName == null)
            {
                return null;
            }

            // Keys are stored lowercased, so "Build" and "build" both find an operation named
            // "BUILD".
            if (!_operationTypesMap.ContainsKey(operationName.ToLower()))
            {
                return null;
            }

            Type operationType = _operationTypesMap[operationName.ToLower()];
            if (operationType == null)
            {
                return null;
            }

            // This needs a public parameterless constructor, and the cast throws if the marked
            // class does not derive from IOperation.
            return (IOperation)Activator.CreateInstance(operationType);
        }

        public void LoadOperationTypes(Assembly assembly)
        {
            var typeOperations = assembly.GetTypes().Select(type => new
            {
                Type = type,
                Attribute = type.GetCustomAttribute<OperationAttribute>(),
            }).Where(arg => arg.Attribute != null)
            .ToArray();

            foreach (var operation in typeOperations)
            {
                // A later type with the same lowercased name overwrites the earlier one without
                // error.
                _operationTypesMap[operation.Attribute.OperationName.ToLower()] = operation.Type;
            }

            Type[] defaultOperations = typeOperations.Where(arg => arg.Attribute.IsDefault).Select(arg => arg.Type).ToArray();
            // Only this assembly's types are counted, and the map entries are already added when
            // this throws.
            if (defaultOperations.Length > 1)
            {
                throw new InvalidOperationException("Não pode existir mais de uma operação padrão");
            }
            _defaultOperationType = defaultOperations.FirstOrDefault();
        }

        public IOperation? CreateDefaultOperation ()
        {
            if (_defaultOperationType == null) { return null; }

            return (IOperation)Activator.CreateInstance(_defaultOperationType);
        }
    }

    public OperationRunner(IEnumerable<String> args)
    {
        if (args == null)
        {
            throw new ArgumentNullException("args");
        }
        _args = args;
    }

    public void LoadOperations(System.Reflection.Assembly assembly)
    {
        OperationContainer.Instance.LoadOperationTypes(assembly);
    }

    public  void Run()
    {
        var operation = BuildOperation();
        operation.Execute();
    }

    public void RunConsoleApp()
    {
        try
        {
             Run();
        }
        catch (OperationClException ex)
        {
            Console.WriteLine("ERRO:");
            Console.WriteLine(ex.Message);
        }
        catch (Exception ex)
        {
            Console.WriteLine("ERRO:");
            Console.WriteLine(ex.Message);
        }
    }

    private IOperation BuildOperation()
    {
        // This is null when there are no arguments, so the lookup returns null and the default
        // operation is tried.
        String firstItem = _args.FirstOrDefault();

        IOperation operation = OperationContainer.Instance.CreateOperationByName(firstItem);

        bool isDefaultOperation = false;
        if (operation == null)
        {
            operation = OperationContainer.Instance.CreateDefaultOperation();
            // The first argument was not consumed as a name, so option parsing starts at index 0.
            isDefaultOperation = true;
        }

        if (operation == null)
        {
            throw new OperationNotFoundException(firstItem);
        }

        SetPropertiesByArguments(operation, isDefaultOperation);
        return operation;
    }

     

    private void SetPropertiesByArguments(IOperation operation, bool isFirstItemActive)
    {
        // For example, ["build","-v"] with an operation named build starts at "-v"; ["-v"] with
        // only a default operation also parses "-v".
        var startIndex = isFirstItemActive ? 0 : 1;
        var args = new Queue<String>(_args.Skip(startIndex));

        Type operationType = operation.GetType();

        var simpleMap = operationType
            .GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(info => info.GetCustomAttribute<OptionAttribute>() != null)
            .ToDictionary(info => info.GetCustomAttribute<OptionAttribute>().SimpleForm.ToLower(), info => info);

        var complexMap = operationType
            .GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(info => info.GetCustomAttribute<OptionAttribute>() != null)
            .ToDictionary(info => info.GetCustomAttribute<OptionAttribute>().ComplexForm.ToLower(), info => info);

        while (args.Any())
        {
            String arg = args.Dequeue();
            if (arg == null) { continue; }

            arg = arg.ToLower();
            // acha a propriedade correspondente
            PropertyInfo propertyInfo = null;
            // If the same text is both a simple and a complex form, the simple form wins.
            if (!simpleMap.TryGetValue(arg, out propertyInfo))
            {
                complexMap.TryGetValue(arg, out propertyInfo);
            }

            // Unrecognised arguments are skipped silently.
            if (propertyInfo == null) { continue; }

            if (propertyInfo.PropertyType == typeof(bool))
            {
                propertyInfo.SetValue(operation, true);
            }
            else if (propertyInfo.PropertyType == typeof(String))
            {
                // The value is taken unlowercased; Dequeue throws InvalidOperationException when
                // the option is the last argument.
                String value = args.Dequeue();
                propertyInfo.SetValue(operation, value);
            }
            else
            {
                // Only bool and string option properties are handled; any other type stops parsing
                // here.
                throw new InvalidOperationException($"O tipo da propriedade ({propertyInfo.PropertyType}) não é reconhecido.");
            }
        }
    }
}
