// Stand-in for the update web service (setting UpdateServiceAddress): SOAP 1.1 in the namespace
// http://tempuri.org/ at updater.asmx, answering GetLastVersion, GetExtraInfos,
// HaveUnconditionalUpdate and GetIgnoreList from data/updates.json per application namespace, and
// the pack of each version at packs/{namespace}/{version}.zip, zipped from
// data/packs/{namespace}/{version}/.
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace Stubs;

/// <summary>
/// Rereads updates.json on each POST and answers the first element of the SOAP Body by its local
/// name, looking the application up by its appNamespace element. An unknown operation gets a
/// soap:Client fault with status 500. Non-POST requests get plain text, and each pack is zipped in
/// memory.
/// </summary>
public class UpdateService
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Tempuri = "http://tempuri.org/";

    public void Handle(HttpListenerContext context, string path)
    {
        if (path.StartsWith("/packs/"))
        {
            Pack(context, path.Substring("/packs/".Length));
            return;
        }
        if (context.Request.HttpMethod != "POST")
        {
            Servers.Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Updater"));
            return;
        }

        XElement call = XDocument.Load(context.Request.InputStream).Root!.Element(Soap + "Body")!.Elements().First();
        string operation = call.Name.LocalName;
        var applications = JsonNode.Parse(File.ReadAllText(Path.Combine(Servers.DataDirectory, "updates.json")))!;
        JsonNode? application = applications[(string?)call.Element(Tempuri + "appNamespace") ?? ""];
        object? result = operation switch
        {
            "GetLastVersion" => (string?)application?["lastVersion"] ?? "",
            "GetExtraInfos" => (string?)application?["extraInfos"] ?? "",
            "HaveUnconditionalUpdate" => application?["unconditional"]?.GetValue<bool>() == true ? "true" : "false",
            "GetIgnoreList" => application?["ignoreList"]?.AsArray().Select(file => new XElement(Tempuri + "string", (string?)file)).ToArray(),
            _ => null,
        };

        XElement answer = result == null
            ? new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", $"Operação desconhecida: {operation}"))
            : new XElement(Tempuri + (operation + "Response"), new XElement(Tempuri + (operation + "Result"), result));
        var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer));
        Servers.Reply(context, result == null ? 500 : 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString()));
    }

    private static void Pack(HttpListenerContext context, string packPath)
    {
        string directory = Path.Combine(Servers.DataDirectory, "packs", Path.GetDirectoryName(packPath) ?? "", Path.GetFileNameWithoutExtension(packPath));
        if (!packPath.EndsWith(".zip") || !Directory.Exists(directory))
        {
            Servers.Reply(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("pacote não encontrado"));
            return;
        }

        using var pack = new MemoryStream();
        ZipFile.CreateFromDirectory(directory, pack);
        Servers.Reply(context, 200, "application/zip", pack.ToArray());
    }
}
