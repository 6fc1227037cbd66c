/*
 * Runs the game through a scripted host and checks launch, sound and carousel behaviour, each test
 * building its own profile with the shared helpers before driving clicks and drags. State is read
 * back from PlayerPrefs, the shown UI, the recorded sounds and the test server's replies.
 * Assertions are spread through each test, so every check runs against the state left by the steps
 * before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TPuzzleTests
{
    public class LaunchTests : GameTest
    {
        [Fact]
        public void FirstLaunchMakesTheProfileAndASecondKeepsIt()
        {
            // The initialize counter is read before launching so the check below compares an
            // increase of one rather than an absolute count, which earlier tests may already have
            // raised.
            int fabric = Fabric.Runtime.Fabric.InitializeCount;
            Launch();
            Assert.Equal(30, PlayerPrefs.GetInt("CountCoin"));
            Assert.Equal("Player", PlayerPrefs.GetString("Name"));
            Assert.Equal(5, PlayerPrefs.GetInt("Character"));
            Assert.Equal("true", PlayerPrefs.GetString("Mute"));
            Assert.Equal("true", PlayerPrefs.GetString("1Pic1"));
            Assert.Equal(fabric + 1, Fabric.Runtime.Fabric.InitializeCount);
            // A profile with no subscription is met by the phone entry page.
            Assert.True(Shown("PhonePage"));
            Do("click \"Manager Home\" ExitPanelNumber");
            Do("click \"Manager Home\" mute");
            // A second launch must keep the "false" written by the mute click rather than reset
            // the profile to its defaults.
            Launch();
            Assert.Equal("false", PlayerPrefs.GetString("Mute"));
            Assert.Equal("T Puzzle", TextOf("Title"));
        }

        [Fact]
        public void ASubscriberLaunchSyncsWithTheServer()
        {
            string phone = Subscriber(50);
            // The score is set only locally before launching; the server reply afterwards showing
            // 99500 proves the launch uploaded it.
            PlayerPrefs.SetInt("Score", 99500);
            Launch();
            Assert.Equal("50", TextOf("CoinText"));
            Assert.Equal(2, PlayerPrefs.GetInt("CountNewsUser"));
            Assert.Contains("\"name\":\"Ali\",\"score\":\"99500\"", Request("getscore&phone=" + phone));
            Assert.Contains("\"coin\":\"50\"", Request("getscore&phone=" + phone));
        }
    }

    public class SoundTests : GameTest
    {
        [Fact]
        public void MuteSilencesTheGameAndUnmuteBringsItBack()
        {
            Launch();
            Do("click \"Manager Home\" ExitPanelNumber");
            // Clearing the recorded sounds here leaves only the sounds from the mute click and the
            // clicks after it.
            Engine.Sounds.Clear();
            Do("click \"Manager Home\" mute");
            Assert.Equal("false", PlayerPrefs.GetString("Mute"));
            Assert.Equal("spr_mute0", SpriteOf("btn_Mute"));
            // The mute click's own "btn" sound is still recorded, but the help click after it adds
            // nothing, so the stored "false" means the sound is off.
            Assert.Equal(new[] { "btn" }, Engine.Sounds);
            Do("click \"Manager Home\" Btn_Help");
            Assert.Equal(new[] { "btn" }, Engine.Sounds);
            // Three different buttons, muteScore, ClkChangeMute and mute, all flip the same stored
            // key.
            Do("click \"Manager Home\" muteScore");
            Assert.Equal("true", PlayerPrefs.GetString("Mute"));
            Assert.Equal("spr_mute1", SpriteOf("btn_Mute1"));
            Do("click \"Manager Home\" ClkChangeMute");
            Assert.Equal("false", PlayerPrefs.GetString("Mute"));
            Assert.Equal("spr_mute0", SpriteOf("btn_Mute1"));
            Assert.True(AudioListener.pause);
            Launch();
            Do("click \"Manager Home\" Btn_Help");
            Do("click \"Manager Home\" ClkChangeMute");
            // After a relaunch with sound off, one toggle restores both the stored "true" and an
            // unpaused listener.
            Assert.Equal(("true", false), (PlayerPrefs.GetString("Mute"), AudioListener.pause));
        }

        [Fact]
        public void TheGameSceneMuteButtonFollowsTheSetting()
        {
            Returning();
            Do("click \"Manager Home\" mute");
            Launch();
            Do("click \"Manager Home\" ClkPic_1");
            Engine.Run(0.5f);
            Assert.Equal("spr_mute0", SpriteOf("Btn_Mute"));
            Do("click ManagerGame Mute");
            Assert.Equal("true", PlayerPrefs.GetString("Mute"));
            Assert.Equal("spr_mute1", SpriteOf("Btn_Mute"));
        }
    }

    public class CarouselTests : GameTest
    {
        [Fact]
        public void TheCarouselSnapsLocksAndJumps()
        {
            // With 8 pictures won a subscriber reaches two more: picture 10 is unlocked and 11
            // stays locked.
            Subscriber(30, 8);
            var scroll = Find("ScrollControl").GetComponent<ScrollManager>();
            Assert.False(Shown("Lock10"));
            Assert.True(Shown("Lock11"));
            Assert.False(Shown("BtnStartImage"));
            Assert.True(Shown("BtnEndImage"));
            // Pictures sit 500 units apart, so a 700 drag is 1.4 pictures and the carousel snaps
            // to level 2.
            Do("drag ScrollControl -700");
            Assert.Equal(2, scroll.level);
            Assert.True(Shown("Play2"));
            Do("click ScrollControl BtnEndImage");
            // Eight seconds give the jump time to finish scrolling before the level is read.
            Engine.Run(8);
            Assert.Equal(10, scroll.level);
            Assert.True(Shown("BtnStartImage"));
            Do("click ScrollControl BtnStartImage");
            Engine.Run(8);
            Assert.Equal(1, scroll.level);
        }

        [Fact]
        public void WithoutTheSubscriptionOnePictureFewerIsOpen()
        {
            // Without a subscription one picture past the won ones opens: after one win, picture 3
            // keeps its lock and the end button stays hidden.
            Returning();
            WinPicture2();
            Do("click ManagerGame F_HomeMenu");
            Engine.Run(1);
            Assert.Equal(1, PlayerPrefs.GetInt("NumPuzzle"));
            Assert.True(Shown("Lock3"));
            Assert.False(Shown("BtnEndImage"));
            Do("drag ScrollControl -500");
            Do("click \"Manager Home\" ClkPic_3");
            Engine.Run(0.5f);
            // The click on the third picture loads nothing, so the home scene remains.
            Assert.Equal("Scene_Home", Application.loadedLevelName);
        }
    }
}
