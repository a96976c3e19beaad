// Stand-in for the game-data web API, which cannot be reached here.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameDataServer;

internal static class Program
{
    /// <summary>
    /// mono GameDataServer.exe &lt;port&gt; [data folder] [update folder]: serves http://127.0.0.1:&lt;port&gt;/
    /// (the client's base address is http://127.0.0.1:&lt;port&gt;/api2, the update host's
    /// http://127.0.0.1:&lt;port&gt;, from the update folder, by default the data folder's "update")
    /// until it is stopped.
    /// </summary>
    private static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out var port) || port < 1 || port > 65535)
        {
            Console.Error.WriteLine("usage: GameDataServer <port> [data folder] [update folder]");
            return 2;
        }

        var folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        var data = DataSet.Load(Path.Combine(folder, "gamedata.json"));
        var api = new Api(data, new MediaStore(data), new UpdateHost(args.Length > 2 ? args[2] : Path.Combine(folder, "update")));

        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Game-data stand-in on http://127.0.0.1:{0}/api2: {1} users, {2} systems, {3} games", port, data.Users.Length, data.Systems.Length, data.Games.Length);

        while (listener.IsListening)
        {
            var context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => api.Handle(context));
        }
        return 0;
    }
}
