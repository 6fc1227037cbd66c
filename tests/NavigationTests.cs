/*
 * Checks screen-to-screen navigation, the escape key, the exit prompt, the delete button, the help
 * pages, the group panel, tilt response and a win made after the subscription ends. Each test
 * starts from a profile built by the shared helpers and drives the home manager by button name,
 * reading back the panels shown, sprites, positions and stored keys. The tilt test feeds the same
 * tilt for a second and compares positions against the values read after the earlier tilt.
 */
using UnityEngine;
using Xunit;

namespace TPuzzleTests
{
    public class NavigationTests : GameTest
    {
        [Fact]
        public void BackAndEscapeLeadHomeAndTheExitPrompt()
        {
            Returning();
            Do("click \"Manager Home\" Btn_Character");
            Do("click Manager_Character Click_Character 2");
            Assert.True(Shown("menu2"));
            Do("click \"Manager Home\" BackToHome");
            // Going back home restores the home title and panel and hides the character menu
            // together.
            Assert.Equal(("T Puzzle", true, false), (TextOf("Title"), Shown("PanelHome"), Shown("menu2")));
            Do("click \"Manager Home\" Btn_Achivment");
            // Escape from the achievement page returns home; a second escape on the home page
            // opens the exit prompt.
            Do("key escape");
            Assert.True(Shown("PanelHome"));
            Do("key escape");
            Assert.True(Shown("PanelExit"));
            // The exit prompt's third child shows a character sprite, read here by its sprite
            // name.
            Assert.Equal("Character4", Find("PanelExit").transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite.name);
            Do("click \"Manager Home\" ClosePanelExit");
            Assert.False(Shown("PanelExit"));
            Do("click \"Manager Home\" ClkCoin");
            // With the user data panel open, escape closes that panel and does not open the exit
            // prompt.
            Do("key escape");
            Assert.False(Shown("PanelDataUser"));
            Assert.False(Shown("PanelExit"));
            Do("click \"Manager Home\" QuitGame");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void TheThirdDeleteWipesTheDataAndQuits()
        {
            Returning();
            // The first two delete clicks change nothing that can be seen here: the name stays
            // stored and no quit is requested.
            Do("click \"Manager Home\" DeleteData");
            Do("click \"Manager Home\" DeleteData");
            Assert.True(PlayerPrefs.HasKey("Name"));
            Assert.False(Engine.QuitRequested);
            // The third click removes the stored profile and requests a quit.
            Do("click \"Manager Home\" DeleteData");
            Assert.False(PlayerPrefs.HasKey("Name"));
            Assert.True(Engine.QuitRequested);
        }
    }

    public class HelpTests : GameTest
    {
        [Fact]
        public void HelpPagesShowOneTopicAndTheGroupPanelSwapsTheMenu()
        {
            Subscriber();
            Do("click \"Manager Home\" Btn_Help");
            Assert.Equal("Character5", SpriteOf("HelpAvatar1"));
            // Opening help puts the content at y = -700.
            Assert.Equal(-700f, Find("HelpContent").transform.localPosition.y);
            Do("click \"Manager Home\" Btn_ShowHelpPanel Ac");
            Assert.True(Shown("HelpAc"));
            // A help topic hides the coin display while it is shown.
            Assert.False(Shown("Coin"));
            Do("click \"Manager Home\" Btn_ShowHelpPanel Ma");
            // Topic Ma shows only its first page until the record page has been visited.
            Assert.Equal((false, true, false), (Shown("HelpAc"), Shown("HelpMa"), Shown("HelpMaEnd")));
            Do("click \"Manager Home\" Btn_ExitHelpPanel");
            Do("click \"Manager Home\" Btn_record");
            Engine.Run(0.5f);
            Do("click \"Manager Home\" Btn_Help");
            Do("click \"Manager Home\" Btn_ShowHelpPanel Ma");
            // After the record button has been clicked, the same topic shows its end page instead.
            Assert.Equal((true, false), (Shown("HelpMaEnd"), Shown("HelpMa")));
            Do("click \"Manager Home\" Btn_ExitHelpPanel");
            Assert.Equal((false, true), (Shown("HelpPanel"), Shown("Coin")));
            Do("click \"Manager Home\" Btn_Group");
            // The group panel replaces the home panel and swaps the score button for a home
            // button.
            Assert.Equal((true, true, false, false), (Shown("PanelGroup"), Shown("HomeBtn"), Shown("ScoreBtn"), Shown("PanelHome")));
            Do("click \"Manager Home\" BackToHome");
            Assert.Equal((false, true), (Shown("PanelGroup"), Shown("PanelHome")));
        }
    }

    public class TiltTests : GameTest
    {
        [Fact]
        public void TheBackgroundAndCameraFollowTheTilt()
        {
            Returning();
            var background = (RectTransform)Find("BackGround").transform;
            Do("tilt 1 0 0");
            // Waiting a second lets the background move toward the tilt, ending between 0.4 and
            // 0.6 here.
            Do("wait 1");
            float x = background.anchoredPosition.x;
            Assert.InRange(x, 0.4f, 0.6f);
            Do("tilt -1 0 0");
            Do("wait 1");
            // An opposite tilt moves the background back to the left of where it ended.
            Assert.True(background.anchoredPosition.x < x);
            Do("click \"Manager Home\" ClkPic_1");
            Do("tilt 0.5 0 1");
            Do("wait 1");
            var turn = Find("Main Camera").transform.rotation.eulerAngles;
            // In the game scene a tilt with x and z parts turns the camera about both axes, and
            // more about x.
            Assert.True(turn.x > 0 && turn.y > 0 && turn.x > turn.y);
        }
    }

    public class UnpaidTests : GameTest
    {
        [Fact]
        public void AWinAfterTheSubscriptionEndsIsKeptForLater()
        {
            string phone = Subscriber();
            Server.EndSubscription(phone);
            WinPicture2();
            // The win is recorded locally while the stored game flag reads "False".
            Assert.Equal("False", PlayerPrefs.GetString("FentazaGame"));
            // Both upload flags stay "yes", marking the win as pending, where an uploaded win
            // leaves "no".
            Assert.Equal(("yes", "yes"), (PlayerPrefs.GetString("Update2"), PlayerPrefs.GetString("updateuser")));
            Assert.True(PlayerPrefs.GetInt("ScoreWeek2") > 0);
            // The server's ranking for picture 2 is still empty, so nothing was sent.
            Assert.EndsWith("\"rank\":[]}", Request("getpicrecord&phone=" + phone + "&pic=2"));
        }
    }
}
