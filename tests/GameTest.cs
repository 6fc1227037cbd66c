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

        /// <summary>A player's command; a refused or unknown one fails the test.</summary>
        protected static string Do(string command)
        {
            string said = Host.Execute(command);
            Assert.False(said.StartsWith("no ") || said.StartsWith("commands:"), said);
            return said;
        }

        protected static void Launch()
        {
            Host.Launch();
            Engine.Run(0.5f);
        }

        /// <summary>A player back for another launch: the first launch made the profile, and picture 1 was opened once, which ends its tutorial.</summary>
        protected static void Returning()
        {
            Launch();
            Do("click \"Manager Home\" ExitPanelNumber");
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(0.5f);
            Do("key escape");
            Engine.Run(0.5f);
        }

        /// <summary>
        /// A player who signed up earlier: the server's owner marked the phone paid, the server kept
        /// the player (Ali, with these coins and pictures), and the sign-up pages bring it back.
        /// </summary>
        protected static string Subscriber(int coins = 30, int puzzles = 0)
        {
            string phone = "0912" + (1000000 + ++phones);
            Server.MarkPaid(phone);
            Request("updatep&phone=" + phone + "&name=Ali&num_ch=5&num_pic=" + puzzles + "&addcoin=" + (coins - 30));
            Launch();
            SignUp(phone);
            return phone;
        }

        /// <summary>The sign-up pages: the phone, then the code the server texts to it.</summary>
        protected static void SignUp(string phone)
        {
            Do("type PhoneText " + phone);
            Do("click \"Manager Home\" OkNumber PhoneText");
            Engine.Run(0.5f);
            Do("type CodeText " + Server.CodeFor(phone));
            Do("click \"Manager Home\" OkCode CodeText");
            Engine.Run(0.5f);
        }

        /// <summary>Taps the board whole, one slide at a time.</summary>
        protected static void SolveBoard()
        {
            foreach (var (row, col) in Solver.Solve(Host.Board()))
            {
                Assert.Equal("", Do("tap " + row + " " + col));
                Engine.Run(0.25f);
            }
        }

        /// <summary>From Home with picture 1 centred: opens picture 2 and solves it, up to the win screen.</summary>
        protected static void WinPicture2()
        {
            Do("drag ScrollControl -500");
            Do("click \"Manager Home\" ClkPic_2");
            Engine.Run(1);
            SolveBoard();
            Engine.Run(3);
        }

        static readonly System.Net.Http.HttpClient device = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => c.Equals(Server.Certificate) });

        /// <summary>Another player's device asking the game server.</summary>
        protected static string Request(string query)
            => device.GetStringAsync("https://game.example/tpuzzle/tipuzzle.php?action=" + query).Result;

        protected static GameObject Find(string name) => GameObject.Find(name);
        protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
        protected static bool Shown(string name) => Find(name) != null;
        protected static string SpriteOf(string name) => Find(name).GetComponent<Image>().sprite?.name;
    }
}
