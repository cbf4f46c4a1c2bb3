// Starts the stand-ins for the outside servers that the project's programs talk to:
//   hook [seconds]  the controlling service of the desktop service (ControllingService.cs)
namespace Stubs;

public static class Program
{
    public static void Main(string[] args)
    {
        switch (args.FirstOrDefault())
        {
            case "hook":
                ControllingService.Run(args.Length > 1 ? int.Parse(args[1]) : 0);
                break;
            default:
                Console.WriteLine("uso: hook [segundos]");
                break;
        }
    }
}
