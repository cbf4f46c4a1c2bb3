// Starts the stand-ins for the outside servers that the project's programs talk to:
//   hook [seconds]  the controlling service of the desktop service (ControllingService.cs)
//   servers         on http://127.0.0.1:5080/: the Selrivo web API under /api (SelrivoApi.cs),
//                   the update web service under /webupdate (UpdateService.cs) and the Loterias
//                   Online page under /loterias/ (data/loterias.html)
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
            case "servers":
                Servers.Run("http://127.0.0.1:5080/");
                break;
            default:
                Console.WriteLine("uso: hook [segundos] | servers");
                break;
        }
    }
}
