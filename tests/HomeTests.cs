using System.Linq;
using TPuzzleExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TPuzzleTests
{
    public class RecordTests : GameTest
    {
        /// <summary>
        /// Column of a record row: child 3 is the name, 4 the time as mm:ss and 5 the moves, and
        /// child 0 is active on the player's own row.
        /// </summary>
        static string Row(int record, int child) => Find("Record" + record).transform.GetChild(child).GetComponent<Text>().text;

        [Fact]
        public void LocalRecordsFollowTheRecordsCarousel()
        {
            Returning();
            // Set between two launches so the second launch reads them. 75 seconds shows as 01:15,
            // and picture 2's 7 shows as 00:07 once the carousel moves one picture.
            PlayerPrefs.SetInt("Score1Pic1", 75);
            PlayerPrefs.SetInt("Move1Pic1", 40);
            PlayerPrefs.SetInt("Score1Pic2", 7);
            PlayerPrefs.SetInt("Move1Pic2", 12);
            Launch();
            Do("click \"Manager Home\" Btn_Score");
            Engine.Run(0.5f);
            Assert.Equal(("Player", "01:15", "40"), (Row(1, 3), Row(1, 4), Row(1, 5)));
            Assert.Equal("00:00", Row(2, 4));
            Do("drag ScoreScroll -500");
            Assert.Equal(("00:07", "12"), (Row(1, 4), Row(1, 5)));
            // BtnCharacter2 switches to the character panel, and clicked again it switches back to
            // the records.
            Do("click \"Manager Home\" BtnCharacter2");
            Assert.True(Shown("PanelCharacter"));
            Assert.False(Shown("PanelRecord"));
            Do("click \"Manager Home\" BtnCharacter2");
            Assert.True(Shown("PanelRecord"));
        }

        [Fact]
        public void OnlineBoardsRankTimesThenMovesAndOpenAPlayer()
        {
            // Two other paid players have 20 seconds on picture 9 on all three boards. Equal times
            // are ordered by fewer moves, so Cyrus with 25 sits above Bita with 30.
            foreach (var (phone, name, move) in new[] { ("0933000001", "Bita", 30), ("0933000002", "Cyrus", 25) })
            {
                Server.MarkPaid(phone);
                Request("updatep&phone=" + phone + "&name=" + name + "&score=50&num_ch=2&addcoin=0&allcoin=70&ch=&ac={\"ac1\":\"1\"}");
                Request("setpic&phone=" + phone + "&pic=9&time=20&move=" + move + "&timew=20&movew=" + move + "&timem=20&movem=" + move);
            }
            Subscriber();
            // Ali's own 90 seconds and 80 moves on picture 9 are marked with Update9 yes. The
            // launch sets it to no, and the time shows on the boards below as 01:30.
            PlayerPrefs.SetInt("Score1Pic9", 90);
            PlayerPrefs.SetInt("Move1Pic9", 80);
            PlayerPrefs.SetInt("ScoreWeek9", 90);
            PlayerPrefs.SetInt("MoveWeek9", 80);
            PlayerPrefs.SetString("Update9", "yes");
            Launch();
            Assert.Equal("no", PlayerPrefs.GetString("Update9"));
            Do("click \"Manager Home\" Btn_Score");
            // Eight steps of 500 move the carousel from picture 1 to picture 9.
            Do("drag ScoreScroll -4000");
            Do("click \"Manager Home\" ShowScore_Global global");
            Engine.Run(0.5f);
            Assert.Equal(("Cyrus", "00:20", "25"), (Row(1, 3), Row(1, 4), Row(1, 5)));
            Assert.Equal(("Bita", "00:20", "30"), (Row(2, 3), Row(2, 4), Row(2, 5)));
            Assert.Equal(("Ali", "01:30"), (Row(3, 3), Row(3, 4)));
            Assert.True(Find("Record3").transform.GetChild(0).gameObject.activeSelf);
            // Rows past the last player read No Name, and ScoreGPic9 takes 20, the top row's time.
            Assert.Equal("No Name", Row(4, 3));
            Assert.Equal(20, PlayerPrefs.GetInt("ScoreGPic9"));
            Do("click \"Manager Home\" ShowScore_Week week");
            Engine.Run(0.5f);
            Assert.Equal(("Ali", "01:30"), (Row(3, 3), Row(3, 4)));
            Do("click \"Manager Home\" ShowScore_Month month");
            Engine.Run(0.5f);
            Assert.Equal("Cyrus", Row(1, 3));
            // Opens the card of the first row, Cyrus. His allcoin of 70 shows as 100, as the own
            // card does for AllCoin 70.
            Do("click \"Manager Home\" SentToServerIDUser 0");
            Engine.Run(0.5f);
            Assert.Equal("Cyrus", TextOf("Title"));
            Assert.Equal("100", TextOf("Coins"));
            Assert.Equal("Achivment0", Find("Grid").transform.GetChild(0).GetComponent<Image>().sprite.name);
            Do("click \"Manager Home\" Btn_ExitPanelDataUser");
            Assert.False(Shown("PanelDataUser"));
        }

        [Fact]
        public void AnOnlineBoardWithoutConnectionSaysSo()
        {
            Subscriber();
            Do("click \"Manager Home\" Btn_Score");
            // The connection drops after the score screen is open and a tenth of a second runs, so
            // the global board shows No Connection and no rows.
            Do("net off");
            Engine.Run(0.1f);
            Do("click \"Manager Home\" ShowScore_Global global");
            Engine.Run(0.5f);
            Assert.Equal("No Connection", TextOf("Connect"));
            Assert.False(Shown("Record1"));
        }
    }

    public class ProfileTests : GameTest
    {
        static string Badge(int cell) => Find("Grid").transform.GetChild(cell).GetComponent<Image>().sprite.name;

        [Fact]
        public void TheOwnProfileCardShowsScoreCoinsAndBadges()
        {
            // Rank stays - and coins show 100 for AllCoin 70, while the nine badge cells follow
            // the achievement counts set here.
            Returning();
            PlayerPrefs.SetInt("Score", 85);
            PlayerPrefs.SetInt("AllCoin", 70);
            PlayerPrefs.SetInt("AchivCount3", 5);
            PlayerPrefs.SetInt("AchivCount1", 120);
            Launch();
            Do("click \"Manager Home\" ClkCoin");
            Assert.Equal(("Player", "85", "-", "100"), (TextOf("Title"), TextOf("Score"), TextOf("Rank"), TextOf("Coins")));
            Assert.Equal(new[] { "Achivment0", "Achivment3", "Achivment0", "Achivment4", "Achivment4", "Achivment1", "Achivment5", "Achivment5", "Achivment5" },
                Enumerable.Range(0, 9).Select(Badge));
            // The Profile object is hidden while the card is open, and closing the card brings
            // back the T Puzzle title.
            Assert.False(Shown("Profile"));
            Do("click \"Manager Home\" Btn_ExitPanelDataUser");
            Assert.Equal("T Puzzle", TextOf("Title"));
            Assert.True(Shown("Profile"));
        }
    }

    public class CharacterTests : GameTest
    {
        [Fact]
        public void AnAvatarIsChosenBoughtAndTheNameSaved()
        {
            string phone = Subscriber(1200);
            PlayerPrefs.SetInt("Score", 99000);
            Launch();
            Do("click \"Manager Home\" Btn_Character");
            // Before any purchase, button 2 selects Character 4 and button 5 changes nothing.
            Do("click Manager_Character Click_Character 2");
            Assert.Equal(4, PlayerPrefs.GetInt("Character"));
            Do("click Manager_Character Click_Character 5");
            Assert.Equal(4, PlayerPrefs.GetInt("Character"));
            // Lock 2 shows a note asking for 2000 in Persian digits, which is gone after 2.5
            // seconds. Lock 1 opens the buy panel instead, whose children 5 and 6 read 1 and 2.
            Do("click Manager_Character Click_Lock 2");
            Assert.Equal("۲۰۰۰", TextOf("NeedScore"));
            Engine.Run(2.5f);
            Assert.False(Shown("PanelNeed"));
            Do("click Manager_Character Click_Lock 1");
            Assert.True(Shown("PanelBuy"));
            Assert.Equal(("1", "2"), (Find("PanelBuy").transform.GetChild(5).GetComponent<Text>().text, Find("PanelBuy").transform.GetChild(6).GetComponent<Text>().text));
            // Buying costs 1000 of the 1200 coins, opens avatar 1, hides its lock and sets
            // Character to 0, which the two clicks after it leave at 0.
            Do("click \"Manager Home\" BuyCoin");
            Engine.Run(0.5f);
            Assert.Equal(200, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal("200", TextOf("CoinText"));
            Assert.Equal(1, PlayerPrefs.GetInt("LockCh1"));
            Assert.False(Shown("Lock1"));
            Assert.Equal(0, PlayerPrefs.GetInt("Character"));
            Do("click Manager_Character Click_Character 2");
            Do("click Manager_Character Click_Character 5");
            Assert.Equal(0, PlayerPrefs.GetInt("Character"));

            // An empty name shows ErrorText and keeps Ali. sARA is saved as Sara, shows SaveGreen
            // and reaches the server's record.
            Do("type NameText");
            Do("click Manager_Character Clk_Save");
            Assert.True(Shown("ErrorText"));
            Assert.Equal("Ali", PlayerPrefs.GetString("Name"));
            Do("type NameText sARA");
            Do("click Manager_Character Clk_Save");
            Engine.Run(0.5f);
            Assert.Equal("Sara", PlayerPrefs.GetString("Name"));
            Assert.True(Shown("SaveGreen"));
            Assert.Contains("\"name\":\"Sara\"", Request("getscore&phone=" + phone));
        }
    }

    public class AchievementTests : GameTest
    {
        [Fact]
        public void IconsOpenAtTheirThresholdsAndATapShowsProgress()
        {
            // With the counts set before the relaunch, the first icon shows Achivment0 and the
            // second is locked, and icons 7 to 9 show Achivment0, Achivment1 and AchivLocked.
            Returning();
            PlayerPrefs.SetInt("AchivCount3", 5);
            PlayerPrefs.SetInt("AchivCount4", 4);
            PlayerPrefs.SetInt("AchivCount1", 100);
            Launch();
            Do("click \"Manager Home\" Btn_Achivment");
            Assert.Equal("Achivment0", SpriteOf("Achivment1"));
            Assert.Equal("AchivLocked", SpriteOf("Achivment2"));
            Assert.Equal(("Achivment0", "Achivment1", "AchivLocked"), (SpriteOf("Achivment7"), SpriteOf("Achivment8"), SpriteOf("Achivment9")));
            // Tapping the second icon shows two lines, the first with the progress 5/4 and the
            // second with 20, and the note closes after 2.5 seconds.
            Do("click Manager_Achivment Clk_Achive Achivment2");
            string[] lines = TextOf("NoteText").Split('\n');
            Assert.Equal(2, lines.Length);
            Assert.Contains("  5/4 ", lines[0]);
            Assert.Contains("20", lines[1]);
            Engine.Run(2.5f);
            Assert.False(Shown("Note"));
            // With AchivWin at 10, going back Home sets AchivWin2 to 1 but not AchivWin3, and
            // Badge2 shows Achivment1.
            PlayerPrefs.SetInt("AchivWin", 10);
            Do("click \"Manager Home\" BackToHome");
            Assert.Equal(1, PlayerPrefs.GetInt("AchivWin2"));
            Assert.Equal(0, PlayerPrefs.GetInt("AchivWin3"));
            Assert.Equal("Achivment1", SpriteOf("Badge2"));
        }
    }
}
