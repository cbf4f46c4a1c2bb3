// Serves the HTTP stand-ins (the Selrivo web API, the update web service and the Loterias Online
// page) on one address, answering from the files in data/.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace Stubs;

/// <summary>
/// Accepts requests in an endless loop, handling each on a thread-pool task. Routes by path prefix,
/// passing on the path without that prefix, and turns any thrown exception into a 500 with its
/// message.
/// </summary>
public static class Servers
{
    public static readonly string DataDirectory = Path.Combine(AppContext.BaseDirectory, "data");

    public static void Run(string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine($"Web API em {prefix}api, serviço de atualização em {prefix}webupdate/updater.asmx, Loterias Online em {prefix}loterias/");
        var api = new SelrivoApi();
        var updates = new UpdateService();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            Task.Run(() => Handle(context, api, updates));
        }
    }

    private static void Handle(HttpListenerContext context, SelrivoApi api, UpdateService updates)
    {
        string path = context.Request.Url!.AbsolutePath;
        Console.WriteLine($"{context.Request.HttpMethod} {path}");
        try
        {
            if (path.StartsWith("/api/"))
                api.Handle(context, path.Substring("/api".Length));
            else if (path.StartsWith("/webupdate/"))
                updates.Handle(context, path.Substring("/webupdate".Length));
            else if (path.StartsWith("/loterias"))
                Reply(context, 200, "text/html; charset=utf-8", File.ReadAllBytes(Path.Combine(DataDirectory, "loterias.html")));
            else
                Reply(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("não encontrado"));
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            Reply(context, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(ex.Message));
        }
    }

    public static void Json(HttpListenerContext context, int status, JsonNode body)
    {
        Reply(context, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(body.ToJsonString()));
    }

    public static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType;
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }
}
