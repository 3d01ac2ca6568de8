// Rank server stand-in: a plain replacement for the game's leaderboard server; see README.
// Usage: RankServer [port=9001] [players file=players.json beside the program]
// Answers GET /ranktest with {"playerArr":[...]} (the file's players sorted by ranking), 404 otherwise.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Unicode;

int port = args.Length > 0 ? int.Parse(args[0]) : 9001;
string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "players.json");

// The file is {"playerArr":[...]}; // comments are allowed in it.
JsonNode root = JsonNode.Parse(File.ReadAllText(file), null,
    new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
JsonNode[] players = root["playerArr"].AsArray()
    .OrderBy(p => (int)p["ranking"])
    .Select(p => p.DeepClone())
    .ToArray();
var output = new JsonObject { ["playerArr"] = new JsonArray(players) };
// Chinese names are written as UTF-8, not as \u escapes.
var writeOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };
byte[] rankBody = Encoding.UTF8.GetBytes(output.ToJsonString(writeOptions));
byte[] notFound = Encoding.UTF8.GetBytes("not found");

var listener = new HttpListener();
string prefix = "http://127.0.0.1:" + port + "/";
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine("rank server stand-in listening on " + prefix);

while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerResponse response = context.Response;
    bool found = context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/ranktest";
    byte[] body = found ? rankBody : notFound;
    try
    {
        response.StatusCode = found ? 200 : 404;
        response.ContentType = found ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }
    catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is IOException)
    {
        // A request HttpListener already answered (e.g. 411) or a client that went away.
        Console.Error.WriteLine("request not answered: " + e.Message);
    }
}
