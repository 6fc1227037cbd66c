/*
 * Opens pictures from the home carousel and checks which scene loads, the title, the stored start
 * picture and the board size, then checks that a tap slides a whole run of tiles. Open centres a
 * picture by dragging before clicking it, because only the centred picture responds. The board
 * tests find the empty cell, tap a cell that shares neither its row nor its column, then tap the
 * far end of the empty cell's row and compare the boards cell by cell.
 */
using System.Linq;
using TPuzzleExample;
using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class OpenLevelTests : GameTest
    {
        /// <summary>
        /// Drags the carousel so picture p is centred, then clicks it; for p = 5 the drag is -2000.
        /// It returns the loaded scene name, so callers can tell whether the level opened.
        /// </summary>
        static string Open(int picture)
        {
            Do("drag ScrollControl " + (-500 * (picture - 1)));
            Do("click \"Manager Home\" ClkPic_" + picture);
            Engine.Run(0.5f);
            return Application.loadedLevelName;
        }

        [Fact]
        public void APictureOpensItsLevelWithItsTitle()
        {
            Returning();
            Assert.Equal("Scene_Game", Open(2));
            // "مرحله 2": the number, a space, then the shaped letters reversed.
            Assert.Equal("2 \uFEEA\uFEE0\uFEA3\uFEAE\uFEE3", TextOf("Title"));
            Assert.Equal(2, PlayerPrefs.GetInt("PicStart"));
            // The first pictures use a 4 by 4 board.
            Assert.Equal(4, Host.Board().GetLength(0));
        }

        [Fact]
        public void ASubscriberOpensUpToTwoPicturesPastTheWonOnes()
        {
            // With 3 pictures won a subscriber reaches picture 5 but not 6. The relaunch in
            // between returns to the home scene before the second try.
            Subscriber(30, 3);
            Assert.Equal("Scene_Game", Open(5));
            Launch();
            Assert.Equal("Scene_Home", Open(6));
        }

        [Fact]
        public void OnlyTheCentredPictureOpens()
        {
            Returning();
            // No drag was made, so picture 1 is centred and the click on picture 2 is ignored.
            Do("click \"Manager Home\" ClkPic_2");
            Engine.Run(0.5f);
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }

        [Fact]
        public void TheLastTwoPicturesHaveBiggerBoardsAndTheLastEndsTheRun()
        {
            Subscriber(30, 23);
            Assert.Equal("Scene_Game", Open(24));
            var board = Host.Board();
            Assert.Equal(5, board.GetLength(0));
            // A 5 by 5 board must hold each value 0 to 24 exactly once.
            Assert.Equal(Enumerable.Range(0, 25), board.Cast<int>().OrderBy(x => x));
            Do("click ManagerGame F_NextLevel");
            Engine.Run(0.5f);
            Assert.Equal((25, 6), (PlayerPrefs.GetInt("PicStart"), Host.Board().GetLength(0)));
            Do("click ManagerGame F_NextLevel");
            Engine.Run(0.5f);
            // Next level from the last picture leads back home instead of loading another board.
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }
    }

    public class BoardTests : GameTest
    {
        /// <summary>
        /// Returns the first cell holding 0, scanning row by row, or (-1, -1) when no cell is
        /// empty.
        /// </summary>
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
            // A stored best of 605 seconds is shown as 10:05, since 605 / 60 = 10 and 605 % 60 =
            // 5.
            PlayerPrefs.SetInt("Score1Pic1", 605);
            Launch();
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
            Assert.Equal("10:05", TextOf("BestTime"));
            var before = Host.Board();
            var (br, bc) = Blank(before);
            // Adding one to both coordinates modulo 4 always changes the row and the column, so
            // this cell never lines up with the empty one; for a blank at (3, 3) it is (0, 0).
            int r = (br + 1) % 4, c = (bc + 1) % 4;
            // An empty reply means the command itself ran; the unchanged board and move count show
            // the tap had no effect.
            Assert.Equal("", Do("tap " + r + " " + c));
            Engine.Run(0.5f);
            Assert.Equal(before, Host.Board());
            Assert.Equal("0", TextOf("MoveText"));
            // Takes the end of the blank's row farther from it, so the tap moves two or three
            // tiles at once.
            int far = bc < 2 ? 3 : 0;
            Do("tap " + br + " " + far);
            Engine.Run(0.5f);
            var after = Host.Board();
            Assert.Equal(0, after[br, far]);
            int step = far > bc ? 1 : -1;
            // Each cell from the blank toward the tapped end now holds its neighbour's old tile;
            // for blank column 1 and far column 3, cell 1 gets old 2 and cell 2 gets old 3, while
            // cell 3 holds 0.
            for (int k = bc; k != far; k += step) Assert.Equal(before[br, k + step], after[br, k]);
            Assert.Equal("1", TextOf("MoveText"));
            // Sliding several tiles still plays a single click.
            Assert.Equal(new[] { "click" }, Engine.Sounds.Where(s => s == "click"));
        }
    }
}
