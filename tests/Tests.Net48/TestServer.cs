/*
 * Runs one accept loop on a background task. Each request's body is read in full and logged as
 * "method path Authorization body" before the handler runs. Requests are served one after another
 * on that loop, so a handler that sleeps delays every request behind it.
 */
using System.Net;
using System.Text;

namespace Tests.Net48
{
    /// <summary>
    /// Answers each request at the tests' configured address (port 5091) with the handler's reply
    /// (text or bytes),
    /// and keeps the requests it saw.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();

        public TestServer(Func<HttpListenerRequest, string, object> handler)
        {
            _listener.Prefixes.Add("http://127.0.0.1:5091/");
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    // Once Dispose closes the listener, GetContext throws one of these two
                    // exceptions, and returning ends the loop.
                    try { context = _listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    lock (Requests) Requests.Add($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {context.Request.Headers["Authorization"]} {body}");
                    object answer = handler(context.Request, body);
                    byte[] reply = answer as byte[] ?? Encoding.UTF8.GetBytes((string)answer);
                    // The content type follows the request body, not the reply. A SOAP call, which
                    // starts with "<", gets XML, and anything else, including an empty GET, gets
                    // JSON.
                    context.Response.ContentType = body.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json";
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
