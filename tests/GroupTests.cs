using System.Linq;
using TPuzzleExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TPuzzleTests
{
    public class GroupTests : GameTest
    {
        /// <summary>
        /// Looks the score manager up by name among all of Engine.Objects, so First throws if there
        /// is none, and returns the sprite name of whichever button the caller picks.
        /// </summary>
        static string Sprite(System.Func<Sc_ManagerScore, GameObject> button)
            => button(Engine.Objects.First(o => o.name == "Manager_Score").GetComponent<Sc_ManagerScore>()).GetComponent<Image>().sprite.name;

        /// <summary>
        /// Text of one column of a row: the tests read child 1 as the player's name, 3 as a time
        /// such as 01:15 and 5 as a count.
        /// </summary>
        static string Cell(string row, int child) => Find(row).transform.GetChild(child).GetComponent<Text>().text;

        static void OpenMatch()
        {
            Do("click \"Manager Home\" Btn_record");
            Engine.Run(0.5f);
        }

        [Fact]
        public void JoiningPlayingAndTheEndOfAMatch()
        {
            string phone = Subscriber(100);
            OpenMatch();
            // Not yet joined: the state is EndTime, and Btn[0] and BtnPlay show their locked
            // sprites.
            Assert.Equal("EndTime", PlayerPrefs.GetString("StateGroup"));
            Assert.Equal(("lockmatch0", "lockmatch1"), (Sprite(m => m.Btn[0]), Sprite(m => m.BtnPlay)));
            Assert.True(Shown("Ranking"));
            Assert.NotEqual("-", TextOf("MyRank"));

            // With enough coins the buy panel opens with CoinBtn hidden, and BuyCoin then turns
            // the state to StartMatch and takes 50 of the 100 coins.
            Do("click Manager_Score ClkJoin");
            Assert.True(Shown("PanelBuy"));
            Assert.False(Shown("CoinBtn"));
            Do("click \"Manager Home\" BuyCoin");
            Engine.Run(0.5f);
            Assert.Equal("StartMatch", PlayerPrefs.GetString("StateGroup"));
            Assert.Equal(50, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal("50", TextOf("CoinText"));
            // The picture numbers given to levels 1 to 5 of the match.
            int[] pics = Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("GroupPic" + i)).ToArray();

            Do("click \"Manager Home\" Btn_Group");
            Assert.True(Shown("HomeBtn"));
            Assert.False(Shown("ScoreBtn"));
            Assert.Equal("lockmatch0", SpriteOf("BtnPlay"));
            Assert.Equal("Pic" + pics[0], Find("Group1").transform.GetChild(0).GetComponent<Image>().sprite.name);
            Assert.Equal("Ali", Cell("Player1", 1));
            Assert.True(Find("Player1").transform.GetChild(0).gameObject.activeSelf);
            string timer = TextOf("Timer");
            Engine.Run(2);
            Assert.NotEqual(timer, TextOf("Timer"));

            // First level whose picture is below 24, counted from 1. With pics 30, 12 and so on it
            // is level 2, and the carousel is dragged -500 once to centre it.
            int level = System.Array.FindIndex(pics, p => p < 24) + 1;
            if (level > 1) Do("drag GroupScroll " + (-500 * (level - 1)));
            Do("click Manager_Score ClkPlay");
            Engine.Run(1);
            Assert.Equal("Scene_Game", Application.loadedLevelName);
            Assert.Equal(pics[level - 1], PlayerPrefs.GetInt("PicStart"));
            // "پازل N آنلاین": the last word with its lam-alef, the number, then the first word.
            Assert.Equal("\uFEE6\uFBFE\uFEFC\uFEE7\uFE81 " + level + " \uFEDD\uFEAF\uFE8E\uFB58", TextOf("Title"));
            foreach (var (row, col) in Solver.Solve(Host.Board()))
            {
                Do("tap " + row + " " + col);
                Engine.Run(0.25f);
            }
            Engine.Run(3);
            int time = PlayerPrefs.GetInt("ScoreGroup" + level);
            Assert.True(time > 0);
            Assert.Equal((time / 60).ToString("00") + ":" + (time % 60).ToString("00"), TextOf("WinTime"));
            // A match win leaves UpdateGroup at no and pays no coins.
            Assert.Equal("no", PlayerPrefs.GetString("UpdateGroup" + level));
            Assert.Equal(50, PlayerPrefs.GetInt("CountCoin"));

            Do("click ManagerGame F_HomeMenu");
            Engine.Run(1);
            Assert.True(Shown("PanelScore"));
            Do("click \"Manager Home\" Btn_Group");
            Engine.Run(6);
            Assert.Equal((time / 60).ToString("00") + ":" + (time % 60).ToString("00"), Cell("Player1", 3));
            // Each 500 of drag moves one level, so from level 2 this is -2000 and the carousel
            // ends on level 6.
            Do("drag GroupScroll " + (-500 * (6 - level)));
            Assert.Equal(6, Find("GroupScroll").GetComponent<Sc_ManagerGroup>().level);
            Assert.Equal("1", Cell("Player1", 5));

            // Once the server ends the match, dragging back and waiting half a second reads
            // EndTime again, and play now leads to Scene_Home.
            Server.EndMatch(phone);
            Do("drag GroupScroll 2500");
            Engine.Run(0.5f);
            Assert.Equal("EndTime", PlayerPrefs.GetString("StateGroup"));
            Assert.Equal(("lockmatch0", "lockmatch1"), (Sprite(m => m.Btn[0]), Sprite(m => m.BtnPlay)));
            Do("click Manager_Score ClkPlay");
            Engine.Run(0.5f);
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }

        [Fact]
        public void JoiningNeedsFiftyCoinsAndTheNoteCloses()
        {
            // 40 coins are under the 50 needed, so joining shows the note with 50 in Persian
            // digits and no buy panel. Moving to the group tab and waiting a second hides the
            // note.
            Subscriber(40);
            OpenMatch();
            Do("click Manager_Score ClkJoin");
            Assert.Equal("۵۰", TextOf("NeedScore"));
            Assert.False(Shown("PanelBuy"));
            Do("click \"Manager Home\" Btn_Group");
            Do("drag GroupScroll -500");
            Engine.Run(1);
            Assert.False(Shown("PanelNeed"));
        }

        [Fact]
        public void JoiningNeedsAConnectionAndTheSubscription()
        {
            string phone = Subscriber(60);
            OpenMatch();
            // Reachability goes off a tenth of a second before the join, which then shows NoWifi
            // instead of joining.
            Do("net off");
            Engine.Run(0.1f);
            Do("click Manager_Score ClkJoin");
            Do("click \"Manager Home\" BuyCoin");
            Assert.True(Shown("NoWifi"));
            Do("net on");
            Do("click \"Manager Home\" BackToHome");
            // With the subscription ended on the server, reopening leaves FentazaGame False, and
            // joining then fails: the state stays off StartMatch and all 60 coins remain.
            Server.EndSubscription(phone);
            OpenMatch();
            Assert.False(Shown("NoWifi"));
            Assert.Equal("False", PlayerPrefs.GetString("FentazaGame"));
            Do("click Manager_Score ClkJoin");
            Do("click \"Manager Home\" BuyCoin");
            Engine.Run(0.5f);
            Assert.NotEqual("StartMatch", PlayerPrefs.GetString("StateGroup"));
            Assert.Equal(60, PlayerPrefs.GetInt("CountCoin"));
        }

        [Fact]
        public void LastWeeksRankingSitsBesideTheAllTimeOne()
        {
            // A second paid player, Dara, is made straight on the server with 900 for the week
            // before Ali is signed up.
            Server.MarkPaid("0944000001");
            Request("updatep&phone=0944000001&name=Dara&score=10&scorew=900&num_ch=1&addcoin=0&allcoin=0&ch=&ac=");
            Subscriber();
            Launch();
            OpenMatch();
            // The weekly list puts Dara first with 900, and the all-time list does not.
            Do("click Manager_Score ShowRank week");
            Engine.Run(0.5f);
            Assert.Equal(("Dara", "900"), (Cell("Rank1", 0), Cell("Rank1", 1)));
            Do("click Manager_Score ShowRank all");
            Engine.Run(0.5f);
            Assert.NotEqual("900", Cell("Rank1", 1));
        }
    }
}
