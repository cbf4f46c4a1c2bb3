/*
 * Marks a public property of an operation as an option that can be set from the command line by
 * either of two spellings, matched without regard to case.
 */
namespace Caldazo.CommandLine.Lib.Attributes;

public class OptionAttribute : System.Attribute
{
    private readonly string _complexForm;
    private readonly string _simpleForm;

    /// <summary>
    /// OperationRunner lowercases both forms as lookup keys, so two properties sharing a form on
    /// one operation make option parsing throw.
    /// </summary>
    public OptionAttribute(String simpleForm, String complexForm)
    {
        if (simpleForm == null)
        {
            throw new ArgumentNullException("simpleForm");
        }

        if (complexForm == null)
        {
            throw new ArgumentNullException("complexForm");
        }
        _simpleForm = simpleForm;
        _complexForm = complexForm;
    }

    public String ComplexForm { get { return _complexForm; } }
    public String SimpleForm { get { return _simpleForm; } }
}
