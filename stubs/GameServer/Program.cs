// Stand-in for the game's servers: the center web service and the game server, in one console program on the loopback address.
using System;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Both servers over one shared player store. Tests start it in-process with Start(centerPort,
    /// gamePort) and stop it with Dispose.
    /// </summary>
    public sealed class Server : IDisposable
    {
        public readonly Players Players;
        private readonly Center m_center;
        private readonly Game m_game;

        private Server(int centerPort, int gamePort)
        {
            // The client's own data, copied beside this program (or beside the tests).
            Tables tables = new Tables(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "config.bundle"));
            Players = new Players(tables);
            m_game = new Game(gamePort, Players, tables);
            m_game.Fight = new Fight();
            m_center = new Center(centerPort, gamePort, Players);
        }

        public static Server Start(int centerPort, int gamePort)
        {
            return new Server(centerPort, gamePort);
        }

        public void Dispose()
        {
            m_center.Dispose();
            m_game.Dispose();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Ports: args "centerPort gamePort", else CenterURL's port and GamePort in StreamingAssets/settings.json.
        /// </summary>
        public static void Main(string[] args)
        {
            int centerPort, gamePort;
            if (args.Length >= 2)
            {
                centerPort = int.Parse(args[0]);
                gamePort = int.Parse(args[1]);
            }
            else
            {
                JsonElement settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "settings.json"))).RootElement;
                centerPort = new Uri(settings.GetProperty("CenterURL").GetString()).Port;
                gamePort = settings.GetProperty("GamePort").GetInt32();
            }
            using (Server.Start(centerPort, gamePort))
            {
                Console.WriteLine("center http://127.0.0.1:" + centerPort + "/  game 127.0.0.1:" + gamePort);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

// The linked msg files say "using UnityEngine;" and use nothing from it.
namespace UnityEngine { }
