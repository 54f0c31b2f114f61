// Stand-in for the dreamlo leaderboard server (dreamlo.com), which these machines cannot reach: a small HTTP
// server that keeps each name's best score in memory while it runs.
// GET /lb/CODE/add/NAME/SCORE keeps the score; GET /lb/CODE/pipe/ answers one "name|score" line an entry, best first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class Leaderboard
{
    public static void Main(string[] args)
    {
        string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
        Start(prefix);
        Console.WriteLine("Leaderboard stand-in listening on " + prefix);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        var best = new Dictionary<string, int>();
        new Thread(() =>
        {
            while (true) Answer(listener.GetContext(), best);
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Answer(HttpListenerContext context, Dictionary<string, int> best)
    {
        string[] parts = context.Request.RawUrl.Split('/');
        string body = null;
        if (parts.Length == 6 && parts[1] == "lb" && parts[3] == "add" && int.TryParse(parts[5], out int score))
        {
            string name = WebUtility.UrlDecode(parts[4]);
            best[name] = best.TryGetValue(name, out int old) ? Math.Max(old, score) : score;
            body = "OK";
        }
        else if (parts.Length == 5 && parts[1] == "lb" && parts[3] == "pipe")
            body = string.Concat(best.OrderByDescending(entry => entry.Value).Select(entry => entry.Key + "|" + entry.Value + "\n"));
        context.Response.StatusCode = body == null ? 404 : 200;
        byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }
}
