/*
 * Wins pictures and checks what a win stores: the best times and move counts, coins, score,
 * achievements, the upload flag and the server's best record. WinPicture1 fixes the random seed
 * before opening the picture, so two wins of it produce the same time and moves. That lets the
 * ranking test seed neighbouring entries and see where a new result is placed.
 */
using TPuzzleExample;
using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class PlayTests : GameTest
    {
        [Fact]
        public void SolvingALevelWinsItAndUploadsTheRecord()
        {
            Subscriber();
            WinPicture2();
            Assert.Equal("Scene_Game", Application.loadedLevelName);
            Assert.True(Shown("MenuWin"));
            Assert.True(Shown("NewRecord"));
            int time = PlayerPrefs.GetInt("Score1Pic2");
            Assert.True(time > 0);
            Assert.Equal(TextOf("MoveText"), PlayerPrefs.GetInt("Move1Pic2").ToString());
            // A win adds 15 coins to the starting 30 and 15 to the score.
            Assert.Equal(45, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal(15, PlayerPrefs.GetInt("Score"));
            Assert.Equal(1, PlayerPrefs.GetInt("NumPuzzle"));
            Assert.Equal(1, PlayerPrefs.GetInt("AchivCount1"));
            // The speed achievement is counted only for a time under 35 seconds.
            Assert.Equal(time < 35 ? 1 : 0, PlayerPrefs.GetInt("AchivCount3"));
            // "no" marks the win as already uploaded, and the server's best record shows the same
            // time.
            Assert.Equal("no", PlayerPrefs.GetString("Update2"));
            Assert.Contains("\"score\":\"" + time + "\"", Request("GetBestUser&pic=2"));
            // The global time is minutes and seconds, two digits each: 75 seconds shows as 01:15.
            Assert.Equal((time / 60).ToString("00") + ":" + (time % 60).ToString("00"), TextOf("GlobalTime"));
        }

        static (int time, int moves) WinPicture1()
        {
            // The fixed seed makes the shuffle repeat, so every call solves the same board in the
            // same time and moves.
            UnityEngine.Random.InitState(11);
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(1);
            SolveBoard();
            Engine.Run(3);
            return (PlayerPrefs.GetInt("Score1Pic1"), PlayerPrefs.GetInt("Move1Pic1"));
        }

        [Fact]
        public void TheLocalTopTenRanksByTimeThenMoves()
        {
            Returning();
            var (time, moves) = WinPicture1();
            Assert.Equal(40, PlayerPrefs.GetInt("CountCoin"));
            PlayerPrefs.SetInt("Score1Pic1", time);
            // The ranking is seeded with one entry of the same time and one move fewer, and one of
            // the same time and one move more.
            PlayerPrefs.SetInt("Move1Pic1", moves - 1);
            PlayerPrefs.SetInt("Score2Pic1", time);
            PlayerPrefs.SetInt("Move2Pic1", moves + 1);
            Launch();
            WinPicture1();
            Assert.Equal(moves - 1, PlayerPrefs.GetInt("Move1Pic1"));
            // With equal times the new result ranks by moves: it lands second and pushes the old
            // second entry to third.
            Assert.Equal((time, moves), (PlayerPrefs.GetInt("Score2Pic1"), PlayerPrefs.GetInt("Move2Pic1")));
            Assert.Equal((time, moves + 1), (PlayerPrefs.GetInt("Score3Pic1"), PlayerPrefs.GetInt("Move3Pic1")));
            // Not beating the first entry, the win shows no new-record banner.
            Assert.False(Shown("NewRecord"));
            Assert.Equal(1, PlayerPrefs.GetInt("AchivWin"));
        }
    }
}
