/*
 * Drives the puzzle game through text commands to check its in-game tools and its first-run
 * tutorial. Each test first calls Returning or Launch, then clicks named objects and advances the
 * engine clock by seconds. It then reads label text, PlayerPrefs and the 4x4 board back through
 * helpers. The board comes back as an int grid in which 0 marks the blank cell. Clock advances
 * follow clicks that load a scene or run over time, so the checks that come after see the settled
 * result.
 */
using System.Linq;
using TPuzzleExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TPuzzleTests
{
    public class ToolTests : GameTest
    {
        /// <summary>
        /// Goes from the home screen into picture 1 and lets one second of engine time pass before
        /// the caller acts in the game scene.
        /// </summary>
        static void OpenPicture1()
        {
            Returning();
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
        }

        /// <summary>
        /// Fills the grid row by row, with index i going to row i/4 and column i%4, so tiles 1 to
        /// 15 take their places and [3,3] stays 0 as the blank.
        /// </summary>
        static int[,] Solved()
        {
            var grid = new int[4, 4];
            for (int i = 0; i < 15; i++) grid[i / 4, i % 4] = i + 1;
            return grid;
        }

        [Fact]
        public void RefreshAndShowHaveTheirCharges()
        {
            OpenPicture1();
            Do("click ManagerGame F_Refresh BtnRefresh");
            Engine.Run(1);
            // There are two refresh charges: the first click leaves 1 and the second leaves 0, at
            // which point the button fades to alpha 0.3; a third click must keep the count at 0.
            Assert.Equal("1", TextOf("RefreshCount"));
            Do("click ManagerGame F_Refresh BtnRefresh");
            Engine.Run(1);
            Assert.Equal("0", TextOf("RefreshCount"));
            Assert.Equal(0.3f, Find("BtnRefresh").GetComponent<Image>().color.a);
            Do("click ManagerGame F_Refresh BtnRefresh");
            Assert.Equal("0", TextOf("RefreshCount"));

            var board = Host.Board();
            for (int i = 0; i < 5; i++)
            {
                Do("click ManagerGame F_ShowPic BtnShow");
                var shown = Host.Board();
                // The last cell is forced to 0 so only the positions of tiles 1 to 15 are compared
                // with Solved().
                shown[3, 3] = 0;
                Assert.Equal(Solved(), shown);
                Do("click ManagerGame F_ShowPicBack");
                // Closing the preview must bring back exactly the shuffled board saved before the
                // loop.
                Assert.Equal(board, Host.Board());
            }
            // After five previews the count reads 0, and a sixth click leaves the board as it was.
            Assert.Equal("0", TextOf("ShowCount"));
            Assert.Equal(0.3f, Find("BtnShow").GetComponent<Image>().color.a);
            Do("click ManagerGame F_ShowPic BtnShow");
            Assert.Equal(board, Host.Board());
        }

        [Fact]
        public void NextLevelFollowsTheUnlockedRange()
        {
            OpenPicture1();
            Do("click ManagerGame F_NextLevel");
            Engine.Run(0.5f);
            // The first click moves the start picture to 2, and a second click keeps it at 2.
            Assert.Equal(2, PlayerPrefs.GetInt("PicStart"));
            Do("click ManagerGame F_NextLevel");
            Engine.Run(0.5f);
            Assert.Equal(2, PlayerPrefs.GetInt("PicStart"));
        }

        [Fact]
        public void LeavingWhileTheClockRunsBreaksTheStreak()
        {
            OpenPicture1();
            SolveBoard();
            Engine.Run(3);
            Do("click ManagerGame F_NextLevel");
            Engine.Run(1);
            Do("click ManagerGame F_LoadHome");
            Engine.Run(8);
            // Solving picture 1 and then going home sets the win flag to 1.
            Assert.Equal(1, PlayerPrefs.GetInt("AchivWin"));
            Do("click \"Manager Home\" ClkPic_2");
            Engine.Run(1);
            var b = Host.Board();
            var blank = Enumerable.Range(0, 16).First(i => b[i / 4, i % 4] == 0);
            // Taps the tile left of the blank in its row, or the one to its right when the blank
            // is in column 0; for blank index 8 that is row 2, column 1. This move starts the
            // clock.
            Do("tap " + blank / 4 + " " + (blank % 4 == 0 ? 1 : blank % 4 - 1));
            Engine.Run(1.5f);
            Assert.NotEqual("00:00", TextOf("TimeText"));
            // The same command pauses and, when sent again, resumes; two seconds of pause must
            // leave the time text unchanged.
            Do("click ManagerGame Pause true");
            string stopped = TextOf("TimeText");
            Engine.Run(2);
            Assert.Equal(stopped, TextOf("TimeText"));
            Do("click ManagerGame Pause true");
            Do("click ManagerGame F_LoadHome");
            Engine.Run(0.5f);
            Assert.Equal("Scene_Home", Application.loadedLevelName);
            // Leaving while the clock was running resets the flag to 0.
            Assert.Equal(0, PlayerPrefs.GetInt("AchivWin"));
        }

        [Fact]
        public void PanelsBlockTapsAndEscapeClosesThemFirst()
        {
            Returning();
            PlayerPrefs.SetInt("Score", 120);
            PlayerPrefs.SetInt("AchivCount3", 6);
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
            Do("click ManagerGame ClkCoin");
            Assert.Equal("Player", TextOf("Title"));
            // The tuple checks the score text and the first grid sprite name in a single assert.
            Assert.Equal(("120", "Achivment0"), (TextOf("Score"), Find("Grid").transform.GetChild(0).GetComponent<Image>().sprite.name));
            var b = Host.Board();
            var blank = Enumerable.Range(0, 16).First(i => b[i / 4, i % 4] == 0);
            Do("tap " + blank / 4 + " " + (blank % 4 == 0 ? 1 : blank % 4 - 1));
            Engine.Run(0.5f);
            // The same neighbour tap must not move any tile while the player panel is open.
            Assert.Equal(b, Host.Board());
            Do("key escape");
            Assert.False(Shown("PanelDataUser"));
            Do("click ManagerGame Btn_ShowHelpPanel x");
            Assert.True(Shown("HelpPanel"));
            // Escape closes an open panel first, and only when no panel is open does it go back to
            // the home scene.
            Do("key escape");
            Assert.False(Shown("HelpPanel"));
            Do("key escape");
            Engine.Run(0.5f);
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }
    }

    public class TutorialTests : GameTest
    {
        [Fact]
        public void ThePointerLeadsEachTapToTheWhole()
        {
            Launch();
            // The flag reads "true" on first launch and becomes "false" once picture 1 opens into
            // the tutorial.
            Assert.Equal("true", PlayerPrefs.GetString("1Pic1"));
            Do("click \"Manager Home\" ExitPanelNumber");
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
            Assert.Equal("false", PlayerPrefs.GetString("1Pic1"));
            Assert.True(Shown("MessageBox"));
            Assert.False(Shown("BtnRefresh"));
            int steps = 0;
            while (Shown("hand"))
            {
                var (row, col) = Host.Pointer();
                // numHelp shows Extended Arabic-Indic digits; each one minus U+06F0, plus '0',
                // gives its ASCII digit, so U+06F1 U+06F2 becomes "12".
                string named = new string(TextOf("numHelp").Select(d => (char)('0' + d - '\u06F0')).ToArray());
                Assert.Equal(named, Host.Board()[row, col].ToString());
                // Each guided tap must return an empty reply, and the whole guided solve must take
                // exactly 74 taps.
                Assert.Equal("", Do("tap " + row + " " + col));
                Engine.Run(0.5f);
                steps++;
            }
            Assert.Equal(74, steps);
            Engine.Run(3);
            Assert.False(Shown("numHelp"));
            Assert.Equal(Fa(), TextOf("HelpEnd"));
            Assert.True(Shown("MenuWin"));
            Assert.False(Shown("BtnNextLevel"));
            // Finishing the tutorial leaves 30 coins, keeps AchivCount1 at 0 and hides the
            // next-level button.
            Assert.Equal(30, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal(0, PlayerPrefs.GetInt("AchivCount1"));
        }

        /// <summary>
        /// The expected HelpEnd text is this fixed sentence after it passes through faConvertLine.
        /// </summary>
        static string Fa() => System.Collections.Fa.faConvertLine("تو دیگه حرفه ای شدی");
    }
}
