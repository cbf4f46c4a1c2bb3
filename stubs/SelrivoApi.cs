// Stand-in for the Selrivo web API (setting WebApiAddress): login issuing bearer tokens, the
// documents stored at a path, one document by its path, and pages of a saved bet's solutions,
// answered from data/selrivo-api.json and data/solutions/.
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json.Nodes;

namespace Stubs;

/// <summary>
/// Rereads selrivo-api.json on every request, so edits to it apply without a restart. Login matches
/// the user name and password against the users array and keeps each issued token in memory with
/// the user's id. Any kept token then passes the check on every other route, whichever user it
/// belongs to. A document path is split at its last slash into the collection key and the id
/// searched in that array.
/// </summary>
public class SelrivoApi
{
    private const string LotecaId = "9";
    private readonly ConcurrentDictionary<string, string> _userIdByToken = new();

    public void Handle(HttpListenerContext context, string path)
    {
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(Servers.DataDirectory, "selrivo-api.json")))!;
        if (path == "/ApplicationUser/login")
        {
            Login(context, data["users"]!.AsArray());
            return;
        }

        string? authorization = context.Request.Headers["Authorization"];
        if (authorization == null || !authorization.StartsWith("Bearer ") || !_userIdByToken.ContainsKey(authorization.Substring(7)))
        {
            Servers.Json(context, 401, new JsonObject { ["message"] = "Acesso não autorizado." });
            return;
        }

        JsonObject documents = data["documents"]!.AsObject();
        if (path == "/mongo")
        {
            Servers.Json(context, 200, documents[ReadBody(context)["Path"]!.GetValue<string>()]?.DeepClone() ?? new JsonArray());
        }
        else if (path == "/mongo/DocumentReference/GetSnapshotAsync")
        {
            string documentPath = ReadBody(context)["Path"]!.GetValue<string>();
            int slash = documentPath.LastIndexOf('/');
            JsonNode? document = slash < 0 ? null : FindById(documents[documentPath.Substring(0, slash)], documentPath.Substring(slash + 1));
            Servers.Json(context, document == null ? 404 : 200, document?.DeepClone() ?? new JsonObject { ["message"] = "Documento não encontrado." });
        }
        else if (path.StartsWith("/SolutionBet/get/"))
        {
            Solutions(context, documents, path.Substring("/SolutionBet/get/".Length).Split('/'));
        }
        else
        {
            Servers.Json(context, 404, new JsonObject { ["message"] = "Rota não encontrada." });
        }
    }

    private void Login(HttpListenerContext context, JsonArray users)
    {
        JsonNode body = ReadBody(context);
        JsonNode? user = users.FirstOrDefault(u =>
            (string?)u!["userName"] == (string?)body["userName"] && (string?)u!["password"] == (string?)body["password"]);
        if (user == null)
        {
            Servers.Json(context, 400, new JsonObject { ["message"] = "Usuário ou senha inválidos." });
            return;
        }

        string token = Guid.NewGuid().ToString("N");
        _userIdByToken[token] = (string)user["id"]!;
        Servers.Json(context, 200, new JsonObject { ["accessToken"] = token, ["id"] = (string)user["id"]! });
    }

    /// <summary>
    /// {lottolocoId}/{lotteryId}/{betId}/{solutionFileName}/{pageIndex}/{pageLen}/{skip}: a page of
    /// the solution file's lines as [{bet, soccerBet, jockers}].
    /// </summary>
    private static void Solutions(HttpListenerContext context, JsonObject documents, string[] parts)
    {
        JsonNode? bet = FindById(documents[$"lottolocos/{parts[0]}/lotteries/{parts[1]}/bets"], parts[2]);
        if (parts.Length != 7 || bet == null || (string?)bet["solutionFileName"] != parts[3])
        {
            Servers.Json(context, 404, new JsonObject { ["message"] = "Aposta não encontrada." });
            return;
        }

        int pageIndex = int.Parse(parts[4]), pageLen = int.Parse(parts[5]), skip = int.Parse(parts[6]);
        var page = new JsonArray();
        foreach (string line in File.ReadAllLines(Path.Combine(Servers.DataDirectory, "solutions", Path.GetFileName(parts[3])))
                     .Where(line => line.Trim() != "").Skip(pageIndex * pageLen + skip).Take(pageLen))
        {
            string[] halves = line.Split('|');
            string[] picks = halves[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool loteca = parts[1] == LotecaId;
            page.Add(new JsonObject
            {
                ["bet"] = Numbers(loteca ? "" : halves[0]),
                ["soccerBet"] = new JsonArray(loteca ? picks.Select(pick => (JsonNode)pick).ToArray() : []),
                ["jockers"] = Numbers(loteca || halves.Length < 2 ? "" : halves[1]),
            });
        }
        Servers.Json(context, 200, page);
    }

    private static JsonArray Numbers(string text) =>
        new(text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(number => (JsonNode)int.Parse(number)).ToArray());

    private static JsonNode? FindById(JsonNode? collection, string id) =>
        collection?.AsArray().FirstOrDefault(item => (string?)item!["id"] == id);

    private static JsonNode ReadBody(HttpListenerContext context)
    {
        using var reader = new StreamReader(context.Request.InputStream);
        return JsonNode.Parse(reader.ReadToEnd())!;
    }
}
