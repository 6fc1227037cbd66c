using System;
using System.Collections.Generic;
using System.Linq;
using TPuzzleExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TPuzzleTests
{
    /// <summary>
    /// Each test launches the game with fresh PlayerPrefs against one game server stand-in, and
    /// fails on any exception or error the engine stand-in logged.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        static GameServer.Server shared;
        protected static GameServer.Server Server => shared ??= Host.StartServer();
        static int phones;

        protected GameTest()
        {
            _ = Server;
            PlayerPrefs.Load(null);
            UnityEngine.Random.InitState(7);
        }

        public void Dispose() => Assert.Empty(Engine.Errors);

        protected static string Do(string command)
        {
            string said = Host.Execute(command);
            Assert.False(said.StartsWith("no "), said);
            return said;
        }

        protected static void Launch()
        {
            Host.Launch();
            Engine.Run(0.5f);
        }

        /// <summary>A returning player's saved profile: the tutorial done and the achievement keys made.</summary>
        protected static void Returning(string mci = "True")
        {
            PlayerPrefs.SetString("Name", "Ali");
            PlayerPrefs.SetString("MciGame", mci);
            PlayerPrefs.SetString("1Pic1", "false");
            PlayerPrefs.SetInt("Achivment1", 0);
        }

        /// <summary>A player who signed up earlier, on a phone the test marked subscribed.</summary>
        protected static string Subscriber(int coins = 30)
        {
            string phone = "0912" + (1000000 + ++phones);
            Server.MarkPaid(phone);
            Returning();
            PlayerPrefs.SetString("FentazaGame", "True");
            PlayerPrefs.SetString("PhoneNum", phone);
            PlayerPrefs.SetInt("CountCoin", coins);
            Request("updatep&phone=" + phone + "&name=Ali&num_ch=5&addcoin=" + (coins - 30));
            return phone;
        }

        static readonly System.Net.Http.HttpClient device = new System.Net.Http.HttpClient();

        /// <summary>Another player's device asking the game server.</summary>
        protected static string Request(string query)
            => device.GetStringAsync("http://game.example/tpuzzle/tipuzzle.php?action=" + query).Result;

        protected static GameObject Find(string name) => GameObject.Find(name);
        protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
        protected static bool Shown(string name) => Find(name) != null;
        protected static string SpriteOf(string name) => Find(name).GetComponent<Image>().sprite?.name;
    }
}
