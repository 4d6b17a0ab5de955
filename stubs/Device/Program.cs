// Stands in for a phone and its launcher (see Session.cs): the console program a person works the app
// with, one command a line on standard input, the screen printed after each.
using System;
using System.Collections.Generic;
using System.IO;

namespace FastPass.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string gatewayUrl = null;
            string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fastpass-device");
            var remoteConfig = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--gateway" && i + 1 < args.Length)
                {
                    gatewayUrl = args[++i];
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataDir = args[++i];
                }
                else if (args[i] == "--remote" && i + 1 < args.Length && args[i + 1].Contains("="))
                {
                    remoteConfig.Add(args[++i]);
                }
                else
                {
                    Console.Error.WriteLine("usage: FastPass.Device [--gateway URL] [--data DIR] [--remote KEY=VALUE]...");
                    return 2;
                }
            }
            using (Session session = Session.Start(gatewayUrl, dataDir, remoteConfig.ToArray()))
            {
                Console.WriteLine("gateway " + session.GatewayUrl + ", data " + session.DataDir);
                Console.Write(session.Show());
                // Piped input is echoed so the output reads as a transcript.
                bool echo = Console.IsInputRedirected;
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    if (echo)
                    {
                        Console.WriteLine("> " + line);
                    }
                    if (line == "quit")
                    {
                        break;
                    }
                    Console.Write(session.Run(line));
                }
            }
            return 0;
        }
    }
}
