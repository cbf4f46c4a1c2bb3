/*
 * Console entry point that only prints a greeting and ignores its arguments.
 */
namespace Selrivo.Core.CLLib;

class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("Hello World!");
    }
}
