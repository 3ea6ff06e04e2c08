// Stand-in for the game's server, command line: dotnet run --project stubs/GameServer -- replies.json [port]
// Without a port it takes "port" from the game's settings (src/Resources/Settings.json).
using System;
using System.IO;
using System.Threading;
using SimpleJSON;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GameServer replies.json [port]");
                return 2;
            }
            var server = new Server(File.ReadAllText(args[0]));
            server.Log = line => Console.WriteLine(line);
            int port = args.Length > 1 ? int.Parse(args[1]) : SettingsPort(args[0]);
            port = server.Start(port);
            Console.WriteLine("listening on 127.0.0.1:" + port);

            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            server.Stop();
            return 0;
        }

        // src/Resources/Settings.json under the current directory, or under a parent of the replies file
        private static int SettingsPort(string repliesPath)
        {
            const string rel = "src/Resources/Settings.json";
            string found = File.Exists(rel) ? rel : null;
            for (var dir = new FileInfo(repliesPath).Directory; found == null && dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, rel))) found = Path.Combine(dir.FullName, rel);
            return int.Parse(JSON.Parse(File.ReadAllText(found ?? rel))["port"].Value);
        }
    }
}
