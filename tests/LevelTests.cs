using System.Linq;
using TPuzzleExample;
using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class OpenLevelTests : GameTest
    {
        static string Open(string mci, int puzzles, int picture)
        {
            PlayerPrefs.Load(null);
            Returning(mci);
            PlayerPrefs.SetInt("NumPuzzle", puzzles);
            Launch();
            if (picture > 1) Do("drag ScrollControl " + (-500 * (picture - 1)));
            Do("click \"Manager Home\" ClkPic_" + picture);
            Engine.Run(0.5f);
            return Application.loadedLevelName;
        }

        [Fact]
        public void APictureOpensItsLevelWithItsTitle()
        {
            Assert.Equal("Scene_Game", Open("True", 0, 2));
            // "مرحله 2": the shaped letters reversed, the number run before them.
            Assert.Equal(" 2\uFEEA\uFEE0\uFEA3\uFEAE\uFEE3", TextOf("Title"));
            Assert.Equal(2, PlayerPrefs.GetInt("PicStart"));
            Assert.Equal(4, Host.Board().GetLength(0));
        }

        [Fact]
        public void UnlockRulesFollowTheSubscription()
        {
            Assert.Equal("Scene_Home", Open("False", 1, 3));
            Assert.Equal("Scene_Game", Open("False", 2, 3));
            Assert.Equal("Scene_Game", Open("True", 1, 3));
            Assert.Equal("Scene_Home", Open("True", 3, 6));
            Assert.Equal("Scene_Home", Open("Other", 20, 3));
        }

        [Fact]
        public void OnlyTheCentredPictureOpens()
        {
            Returning();
            Launch();
            Do("click \"Manager Home\" ClkPic_2");
            Engine.Run(0.5f);
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }

        [Fact]
        public void TheLastTwoPicturesHaveBiggerBoards()
        {
            Assert.Equal("Scene_Home", Open("True", 22, 25));
            Assert.Equal("Scene_Game", Open("True", 23, 25));
            Assert.Equal(6, Host.Board().GetLength(0));
            Assert.Equal("Scene_Game", Open("True", 22, 24));
            var board = Host.Board();
            Assert.Equal(5, board.GetLength(0));
            Assert.Equal(Enumerable.Range(0, 25), board.Cast<int>().OrderBy(x => x));
        }
    }

    public class BoardTests : GameTest
    {
        static (int r, int c) Blank(int[,] b)
        {
            for (int r = 0; r < b.GetLength(0); r++)
                for (int c = 0; c < b.GetLength(1); c++)
                    if (b[r, c] == 0) return (r, c);
            return (-1, -1);
        }

        [Fact]
        public void ATapSlidesTheRunTowardTheEmptyCellOnly()
        {
            Returning();
            PlayerPrefs.SetString("Mute", "true");
            Launch();
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
            var before = Host.Board();
            var (br, bc) = Blank(before);
            int r = (br + 1) % 4, c = (bc + 1) % 4;
            Assert.Equal("", Do("tap " + r + " " + c));
            Engine.Run(0.5f);
            Assert.Equal(before, Host.Board());
            Assert.Equal("0", TextOf("MoveText"));
            int far = bc < 2 ? 3 : 0;
            Do("tap " + br + " " + far);
            Engine.Run(0.5f);
            var after = Host.Board();
            Assert.Equal(0, after[br, far]);
            int step = far > bc ? 1 : -1;
            for (int k = bc; k != far; k += step) Assert.Equal(before[br, k + step], after[br, k]);
            Assert.Equal("1", TextOf("MoveText"));
            Assert.Equal(new[] { "click" }, Engine.Sounds.Where(s => s == "click"));
        }
    }
}
