// Starts the game: the game server stand-in on 127.0.0.1, PlayerPrefs kept in a file, Scene_Home,
// then one command a line from standard input (see Host.Execute, or type "help").
using System;
using UnityEngine;

namespace TPuzzleExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefs = args.Length > 1 && args[0] == "--prefs" ? args[1] : "tpuzzle.prefs.json";
            using var server = Host.StartServer();
            PlayerPrefs.Load(prefs);
            Host.Launch();
            Console.WriteLine("T Puzzle is running (game server stand-in on 127.0.0.1:" + server.Port + ", prefs in " + prefs + "). Type help for the commands.");
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string said = Host.Execute(line.Trim());
                if (said != "") Console.WriteLine(said.TrimStart('\n'));
            }
            PlayerPrefs.SaveIfChanged();
            Console.WriteLine(Engine.QuitRequested ? "the game quit" : "bye");
        }
    }
}
