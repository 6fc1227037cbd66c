using TPuzzleExample;
using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class PlayTests : GameTest
    {
        static void OpenPicture2()
        {
            Launch();
            Do("click \"Manager Home\" ExitPanelNumber");
            Do("drag ScrollControl -500");
            Do("click \"Manager Home\" ClkPic_2");
            Engine.Run(1);
        }

        static void SolveBoard()
        {
            foreach (var (row, col) in Solver.Solve(Host.Board()))
            {
                Assert.Equal("", Do("tap " + row + " " + col));
                Engine.Run(0.25f);
            }
        }

        [Fact]
        public void SolvingALevelWinsIt()
        {
            OpenPicture2();
            Assert.Equal("Scene_Game", Application.loadedLevelName);
            SolveBoard();
            Engine.Run(3);
            Assert.True(Shown("MenuWin"));
            Assert.True(PlayerPrefs.GetInt("Score1Pic2") > 0);
            Assert.Equal(45, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal(15, PlayerPrefs.GetInt("Score"));
            Assert.Equal(1, PlayerPrefs.GetInt("NumPuzzle"));
            Assert.Equal(1, PlayerPrefs.GetInt("AchivCount1"));
        }
    }
}
