/*
 * Checks online features against the test server: the news list, sign-up by phone and code,
 * restoring a saved player, behaviour with the network off, and the version and subscription
 * notices shown at launch. Each test drives the home and direct managers by button name, then
 * compares stored keys, shown panels and text with what the server was told to hold. Server state
 * such as the latest version is shared, so a test that changes it puts it back in a finally block.
 */
using System.Linq;
using TPuzzleExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TPuzzleTests
{
    public class MessageTests : GameTest
    {
        [Fact]
        public void ReadingANewsItemShowsItsPictureAndMarksItRead()
        {
            Subscriber();
            Assert.Equal(2, PlayerPrefs.GetInt("CountNewsUser"));
            Do("click \"Manager Home\" Btn_Direct");
            Engine.Run(0.5f);
            // Two unread items are stored, so a third row never appears.
            Assert.False(Shown("News3"));
            // Each row is 150 high with 10 between rows, so two rows make the list 2 * 160 = 320
            // high.
            Assert.Equal(2 * (150 + 10), ((RectTransform)Find("NewsScroll").transform).sizeDelta.y);
            Assert.Equal(("1", "NewsUnread"), (Find("News1").transform.GetChild(0).GetComponent<Text>().text, SpriteOf("News1")));
            Do("click ManagerDirect Clk_News 0");
            Engine.Run(0.5f);
            Assert.True(Shown("PanelAds"));
            // The opened item's title comes from the row's second child text.
            Assert.Equal(Find("News1").transform.GetChild(1).GetComponent<Text>().text, TextOf("Title"));
            // Reading an item lowers the unread count by one and swaps its row sprite to the read
            // one.
            Assert.Equal(1, PlayerPrefs.GetInt("CountNewsUser"));
            Assert.Equal("NewsRead", SpriteOf("News1"));
            Do("key escape");
            Assert.False(Shown("PanelAds"));
            Do("click ManagerDirect Clk_News 0");
            Engine.Run(0.5f);
            // Opening the same item again leaves the count at 1, so an item is counted as read
            // only once.
            Assert.Equal(1, PlayerPrefs.GetInt("CountNewsUser"));
            Do("click ManagerDirect CloseAds");
            Do("click \"Manager Home\" BackToHome");
            // The home badge shows the single unread item left.
            Assert.Equal("1", TextOf("BadgeText"));
        }
    }

    public class SignUpTests : GameTest
    {
        /// <summary>
        /// Returns the text of the status field on the sign-up pages.
        /// </summary>
        static string Status() => TextOf("ErrorText");

        [Fact]
        public void APhoneAndItsCodeSignThePlayerUp()
        {
            Launch();
            // Host.Execute returns the command's reply, which starts with "no button" because this
            // button cannot be clicked on the page shown at launch.
            Assert.StartsWith("no button", Host.Execute("click \"Manager Home\" OkInsert_Start"));
            // A four-digit number is refused and the input's outline is turned on to mark it.
            Do("type PhoneText 0935");
            Do("click \"Manager Home\" OkNumber PhoneText");
            Assert.True(Find("PhoneInput").GetComponent<Outline>().enabled);
            Do("type PhoneText 09350000001");
            Do("click \"Manager Home\" OkNumber PhoneText");
            Engine.Run(0.5f);
            Assert.True(Shown("CodePage"));
            // An eleven-digit number moves on to the code page, which repeats the number.
            Assert.Equal("09350000001", TextOf("NumberText"));
            // A two-digit code is refused the same way.
            Do("type CodeText 12");
            Do("click \"Manager Home\" OkCode CodeText");
            Assert.True(Find("CodeInput").GetComponent<Outline>().enabled);
            Do("type CodeText 1234");
            Do("click \"Manager Home\" OkCode CodeText");
            Engine.Run(0.5f);
            // For a number the server has not marked paid, even a four-digit code ends with a
            // status message, and the stored flag stays "False".
            Assert.Equal(System.Collections.Fa.faConvertLine("اشتراک برای این شماره فعال نشد"), Status());
            Assert.Equal("False", PlayerPrefs.GetString("MciGame"));
            // Backnumber is clicked from the code page, which stays shown.
            Do("click \"Manager Home\" Backnumber");
            Assert.True(Shown("CodePage"));

            Server.MarkPaid("09350000001");
            // The tracked event count is read first so the check below sees exactly one event from
            // this sign-up.
            int tracked = com.adjust.sdk.Adjust.TrackedEvents.Count;
            Do("click \"Manager Home\" BackToPhone");
            Do("click \"Manager Home\" OkNumber PhoneText");
            Engine.Run(0.5f);
            // The code comes from the test server for this number.
            Do("type CodeText " + Server.CodeFor("09350000001"));
            Do("click \"Manager Home\" OkCode CodeText");
            Engine.Run(0.5f);
            Assert.Equal("True", PlayerPrefs.GetString("MciGame"));
            Assert.False(Shown("PanelNumber"));
            Assert.Equal(tracked + 1, com.adjust.sdk.Adjust.TrackedEvents.Count);
        }

        [Fact]
        public void SigningUpAgainRestoresTheSavedPlayer()
        {
            Server.MarkPaid("09350000003");
            Request("updatep&phone=09350000003&name=Neda&score=340&num_ch=7&num_pic=6&addcoin=470&ch={\"ch4\":\"1\"}&ac={\"ac7\":\"1\"}");
            Launch();
            Do("click \"Manager Home\" ExitPanelNumber");
            Do("click \"Manager Home\" Btn_Character");
            Do("click \"Manager Home\" goToMci");
            SignUp("09350000003");
            // The server coins are added to the 30 a new profile starts with: 470 + 30 = 500.
            Assert.Equal(("Neda", 340, 7, 6, 500), (PlayerPrefs.GetString("Name"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Character"), PlayerPrefs.GetInt("NumPuzzle"), PlayerPrefs.GetInt("CountCoin")));
            // The saved avatar list unlocks character 4 only, leaving character 1 locked.
            Assert.Equal((1, 0, 50), (PlayerPrefs.GetInt("LockCh4"), PlayerPrefs.GetInt("LockCh1"), PlayerPrefs.GetInt("AchivCount1")));
            Assert.Equal("500", TextOf("CoinText"));
            Do("click \"Manager Home\" BackToHome");
            // With six pictures won, picture 7 is open after sign-up.
            Assert.False(Shown("Lock7"));
        }

        [Fact]
        public void ASavedPlayerWithoutAvatarDataIsRestored()
        {
            Server.MarkPaid("09350000004");
            // An empty avatar list must not stop the rest of the profile from being restored.
            Request("updatep&phone=09350000004&name=Sara&num_ch=5&ch=");
            Launch();
            SignUp("09350000004");
            Assert.Equal(("Sara", "True"), (PlayerPrefs.GetString("Name"), PlayerPrefs.GetString("MciGame")));
        }

        [Fact]
        public void WithoutAConnectionNothingIsSent()
        {
            Launch();
            Do("net off");
            Do("type PhoneText 09350000002");
            Do("click \"Manager Home\" OkNumber PhoneText");
            // With the network off the number is not sent: an offline panel shows and the stored
            // phone stays "0".
            Assert.True(Shown("NoNet"));
            Assert.Equal("0", PlayerPrefs.GetString("PhoneNum"));
            Do("click \"Manager Home\" Backnumber");
            Assert.True(Shown("PhonePage"));
            Do("click \"Manager Home\" ExitPanelNumber");
            Assert.False(Shown("PanelNumber"));
            Do("click \"Manager Home\" Btn_Score");
            Do("click \"Manager Home\" ShowScore_Week week");
            // The weekly score needs a signed-up player, so the intro page is shown instead.
            Assert.True(Shown("IntroPage"));
            Do("click \"Manager Home\" goToMci");
            Assert.True(Shown("PhonePage"));
        }
    }

    public class AccessTests : GameTest
    {
        [Fact]
        public void AnOldVersionGetsTheUpdateNotice()
        {
            Subscriber();
            Server.LatestVersion = 4;
            // The latest version is server state shared by all tests, so it is set back to 3 in
            // the finally block even when an assertion fails.
            try
            {
                Launch();
                // The first launch only stores the access value; the notice is shown from the
                // second launch on.
                Assert.Equal("1", PlayerPrefs.GetString("AccessGame"));
                Launch();
                Assert.True(Shown("PanelUpdate"));
                Assert.Equal(System.Collections.Fa.faConvertLine("نسخه جدید بازی آمده است"), TextOf("Text1"));
                Assert.True(Shown("Close"));
                // The notice hides the coin display until it is closed.
                Assert.False(Shown("Coin"));
                Do("click \"Manager Home\" DownloadNewVersion");
                // The download button opens one link, for version 4.
                Assert.Equal(new[] { "https://game.example/tpuzzle/download/4" }, Engine.OpenedUrls);
                Do("click \"Manager Home\" ExitPanleVersion");
                Assert.False(Shown("PanelUpdate"));
                Assert.True(Shown("Coin"));
            }
            finally { Server.LatestVersion = 3; }
        }

        [Fact]
        public void ALapsedSubscriptionGetsTheModeNotice()
        {
            Server.EndSubscription(Subscriber());
            Launch();
            // As with the version notice, the subscription notice shows only from the second
            // launch after the server change.
            Launch();
            Assert.True(Shown("PanelMode"));
            Assert.Equal(System.Collections.Fa.faConvertLine("اشتراک شما فعال نیست"), TextOf("Text1"));
            Do("click \"Manager Home\" JoinMatchModel");
            Assert.False(Shown("PanelMode"));
            // Joining from the notice opens the membership page.
            Assert.True(Shown("MemberPage"));
            Launch();
            // A later launch does not show the notice again.
            Assert.False(Shown("PanelMode"));
        }
    }
}
