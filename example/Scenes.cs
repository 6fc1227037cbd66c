// The scenes Scene_Home and Scene_Game, built as Unity would load them: exactly the objects the
// scripts look up, with the children they reach by index, the components they read and the public
// fields a scene sets. Art is blank placeholder sprites and clips named after their slot.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TPuzzleExample
{
    /// <summary>
    /// Builds each scene from code on load. `Buttons` doubles as the list of handlers `Host.Click`
    /// may call.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder in `Engine.Scenes`. `Host.Launch` calls this after
        /// `Engine.Reset`, before loading `Scene_Home`.
        /// </summary>
        public static void Register()
        {
            Engine.Scenes["Scene_Home"] = BuildHome;
            Engine.Scenes["Scene_Game"] = BuildGame;
        }

        /// <summary>The handlers the scenes' buttons and input fields call, by the object they name: all that a tap reaches.</summary>
        public static readonly Dictionary<string, string[]> Buttons = new Dictionary<string, string[]>
        {
            ["Manager Home"] = ("ExitPanleVersion ExitPanleMode DownloadNewVersion BuyCoin ExitBuyCoin ClkCoin ClosePanelExit QuitGame mute muteScore DeleteData " +
                "Btn_record Btn_Direct Btn_Character Btn_Help Btn_ShowHelpPanel Btn_ExitHelpPanel BtnCharacter2 Btn_Achivment Btn_Score ShowScore_Local ShowScore_Week " +
                "ShowScore_Month ShowScore_Global ClkChangeMute BackToHome Btn_Group EditEndTxName Btn_ExitPanelDataUser SentToServerIDUser HelpGame JoinTPuzzle JoinMci " +
                "goToMci OkNumber OkCode Backnumber BackToPhone ExitPanelNumber JoinMatchModel ClkPic_1 ClkPic_2 ClkPic_3 ClkPic_4 ClkPic_5 ClkPic_6 ClkPic_7 ClkPic_8 " +
                "ClkPic_9 ClkPic_10 ClkPic_11 ClkPic_12 ClkPic_13 ClkPic_14 ClkPic_15 ClkPic_16 ClkPic_17 ClkPic_18 ClkPic_19 ClkPic_20 ClkPic_21 ClkPic_22 ClkPic_23 ClkPic_24 ClkPic_25").Split(' '),
            ["ScrollControl"] = new[] { "BtnStartImage", "BtnEndImage" },
            ["Manager_Score"] = new[] { "ShowRank", "ClkJoin", "ClkPlay" },
            ["Manager_Character"] = new[] { "Click_Character", "Click_Lock", "CheckName", "Clk_Save" },
            ["Manager_Achivment"] = new[] { "Clk_Achive" },
            ["ManagerDirect"] = new[] { "Clk_News", "CloseAds" },
            ["ManagerGame"] = "ClkCoin Btn_ExitPanelDataUser Mute Pause F_HomeMenu F_LoadHome F_Refresh F_Refresh2 F_NextLevel F_ShowPic F_ShowPicBack Btn_ShowHelpPanel Btn_ExitHelpPanel".Split(' '),
        };

        /// <summary>
        /// Parents the object first, then zeroes its local position and sets its active state; a
        /// null parent leaves it at the root. Objects created inactive are not returned by
        /// `GameObject.Find`, so `Host` cannot click or type into them until a script activates
        /// them.
        /// </summary>
        static GameObject Node(Transform parent, string name, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent);
            go.transform.localPosition = Vector3.zero;
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// A `Text` on a new node; the default empty text makes `Host.Describe` skip it.
        /// </summary>
        static Text Label(Transform parent, string name, string text = "", bool active = true)
        {
            var t = Node(parent, name, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        /// <summary>
        /// An `Image` on a new node. With no sprite, `Host.Describe` prints no picture for it.
        /// </summary>
        static Image Picture(Transform parent, string name, Sprite sprite = null, bool active = true)
        {
            var i = Node(parent, name, active).AddComponent<Image>();
            i.sprite = sprite;
            return i;
        }

        /// <summary>Fills a parent up to the given child count with plain placeholders.</summary>
        static void Fill(Transform parent, int count)
        {
            while (parent.childCount < count) Node(parent, parent.name + "_" + parent.childCount);
        }

        /// <summary>
        /// A sprite that carries only a name. `Host.Board` reads tile numbers from names such as
        /// `Pic1_5`.
        /// </summary>
        static Sprite Art(string name) => new Sprite { name = name };
        /// <summary>
        /// Names are numbered from 0, so `Arts("Character", 8)` gives `Character0` to `Character7`.
        /// </summary>
        static Sprite[] Arts(string name, int count)
        {
            var list = new Sprite[count];
            for (int i = 0; i < count; i++) list[i] = Art(name + i);
            return list;
        }

        /// <summary>
        /// The label starts inactive with the text `Connection...`, and carries an `Sc_Connection`
        /// script.
        /// </summary>
        static Text Connection(Transform parent, string name)
        {
            var t = Label(parent, name, "Connection...", false);
            t.gameObject.AddComponent<Sc_Connection>();
            return t;
        }

        /// <summary>A notice: close button, avatar, two texts and its action.</summary>
        static GameObject Notice(Transform canvas, string name, string action)
        {
            // Children are added in a fixed order: `Frame`, `Close`, `Avatar`, `Text1`, `Text2`,
            // then the action node, at indexes 0 to 5.
            var panel = Node(canvas, name, false);
            Node(panel.transform, "Frame");
            Node(panel.transform, "Close");
            Picture(panel.transform, "Avatar");
            Label(panel.transform, "Text1");
            Label(panel.transform, "Text2");
            Node(panel.transform, action);
            return panel;
        }

        /// <summary>The profile card shared by both scenes.</summary>
        static GameObject DataUser(Transform canvas)
        {
            // The card starts hidden. Its `Badges/Grid` node holds nine pictures, `Badge0` to
            // `Badge8`.
            var panel = Node(canvas, "PanelDataUser", false);
            Node(panel.transform, "Close");
            Node(panel.transform, "Frame");
            Picture(Node(panel.transform, "AvatarFrame").transform, "Avatar");
            Label(panel.transform, "ScoreLabel", "Score");
            Label(panel.transform, "Score");
            Label(panel.transform, "RankLabel", "Rank");
            Label(panel.transform, "Rank");
            var badges = Node(panel.transform, "Badges");
            Label(badges.transform, "BadgesLabel");
            var grid = Node(badges.transform, "Grid");
            for (int i = 0; i < 9; i++) Picture(grid.transform, "Badge" + i);
            Label(panel.transform, "CoinsLabel", "Coins");
            Label(panel.transform, "Coins");
            return panel;
        }

        /// <summary>A snapping carousel: buttons 500 apart on a panel, a centre at 0.</summary>
        static (RectTransform panel, GameObject[] buttons, RectTransform center) Carousel(Transform parent, string name, int count)
        {
            // Buttons are named name1 to nameN at x = i × 500, so 25 buttons run from 0 to 12000.
            var panel = (RectTransform)Node(parent, name + "Pictures").transform;
            var buttons = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                buttons[i] = Node(panel, name + (i + 1));
                ((RectTransform)buttons[i].transform).anchoredPosition = new Vector2(i * 500f, 0);
            }
            // The centre is a sibling of the panel, not a child, so it stays put while a drag
            // moves the panel.
            return (panel, buttons, (RectTransform)Node(parent, name + "Center").transform);
        }

        static void BuildHome()
        {
            // `PicGame` holds the puzzle art and the sounds on its `PicLoad` script. Of its two
            // audio sources, only the first gets a clip, `Music`.
            var picGame = new GameObject("PicGame");
            var load = picGame.AddComponent<PicLoad>();
            picGame.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
            picGame.AddComponent<AudioSource>();
            var pics = new List<Sprite>[25];
            for (int p = 0; p < 25; p++)
            {
                pics[p] = new List<Sprite>();
                // Pictures 24 and 25 (indexes 23 and 24) get 25 and 36 tiles; every other picture
                // gets 16. These match the 4, 5 and 6 board sizes that `Host.Cell` knows. Tiles
                // are named `PicN_k` with k from 1, never 0, so 0 stays free for the empty cell in
                // `Host.Board`.
                int tiles = p == 23 ? 25 : p == 24 ? 36 : 16;
                for (int k = 1; k <= tiles; k++) pics[p].Add(Art("Pic" + (p + 1) + "_" + k));
            }
            // Each list goes into its own field, `Pic1` to `Pic25`, in picture order.
            load.Pic1 = pics[0]; load.Pic2 = pics[1]; load.Pic3 = pics[2]; load.Pic4 = pics[3]; load.Pic5 = pics[4];
            load.Pic6 = pics[5]; load.Pic7 = pics[6]; load.Pic8 = pics[7]; load.Pic9 = pics[8]; load.Pic10 = pics[9];
            load.Pic11 = pics[10]; load.Pic12 = pics[11]; load.Pic13 = pics[12]; load.Pic14 = pics[13]; load.Pic15 = pics[14];
            load.Pic16 = pics[15]; load.Pic17 = pics[16]; load.Pic18 = pics[17]; load.Pic19 = pics[18]; load.Pic20 = pics[19];
            load.Pic21 = pics[20]; load.Pic22 = pics[21]; load.Pic23 = pics[22]; load.Pic24 = pics[23]; load.Pic25 = pics[24];
            load.click = new AudioClip { name = "click" };
            load.btn = new AudioClip { name = "btn" };
            load.btn2 = new AudioClip { name = "btn2" };
            load.win = new AudioClip { name = "win" };
            load.coin = new AudioClip { name = "coin" };
            load.Character = Arts("Character", 8);
            load.Achivment = Arts("Achivment", 6);
            load.spr_mute = Arts("spr_mute", 2);
            load.str = new[] { "Player" };
            // Root objects with no parent, each carrying one script.
            new GameObject("Server").AddComponent<Sc_Server>();
            new GameObject("GroupServer").AddComponent<Sc_GroupServer>();
            new GameObject("Fabric").AddComponent<Sc_Fabric>();
            new GameObject("BackGround").AddComponent<Sc_BackGround>();

            // `Host.Show` walks this canvas's children panel by panel.
            var canvas = Node(null, "Canvas").transform;
            // The home manager is a root, not under the canvas, and its object name is the
            // `Buttons` key that `click` uses.
            var home = new GameObject("Manager Home").AddComponent<Sc_ManagerHome>();
            // `Host.Show` reads the labels named `Title` and `CoinText` for its first lines.
            home.txsubject = Label(canvas, "Title");
            home.Coin = Node(canvas, "Coin");
            home.txCoin = Label(home.Coin.transform, "CoinText");
            // The mute button sits on the canvas but is held by `PicLoad`.
            load.btn_mute = Picture(canvas, "btn_Mute").gameObject;
            home.btn_direct = Node(canvas, "btn_direct");
            Label(Node(home.btn_direct.transform, "Badge").transform, "BadgeText");
            home.tpuzzleJoin = Node(canvas, "tpuzzleJoin");
            // Two placeholders come first, so `JoinText` is child index 2.
            Fill(home.tpuzzleJoin.transform, 2);
            Label(home.tpuzzleJoin.transform, "JoinText");
            home.Lev = Node(canvas, "Lev");
            home.menu1 = Node(canvas, "menu1");
            // `menu2` starts hidden with its back icon, mute, score and home buttons.
            home.menu2 = Node(canvas, "menu2", false);
            Picture(Node(home.menu2.transform, "Back").transform, "BackIcon");
            home.mutef = Picture(home.menu2.transform, "btn_Mute1").gameObject;
            home.ScoreBtn = Node(home.menu2.transform, "ScoreBtn");
            home.HomeBtn = Node(home.menu2.transform, "HomeBtn");
            home.spr_Character = Arts("spr_Character", 2);
            // Two colours for `co`, both white.
            home.co = new[] { Color.white, Color.white };

            // Home: the profile summary and the picture carousel.
            home.PanelHome = Node(canvas, "PanelHome");
            var profile = Node(home.PanelHome.transform, "Profile").transform;
            // The profile holds the user picture, score and rate labels, and three badge pictures
            // `Badge1` to `Badge3`.
            home.imageUSer = Picture(profile, "imageUSer").gameObject;
            home.txScoreUSer = Label(profile, "txScoreUSer");
            home.txRateUSer = Label(profile, "txRateUSer");
            home.Achivment = new[] { Picture(profile, "Badge1").gameObject, Picture(profile, "Badge2").gameObject, Picture(profile, "Badge3").gameObject };
            // `ScrollControl` is a `Buttons` key. `Host.Drag` finds its `ScrollManager` by the
            // public `panel` field that the carousel fills.
            var scroll = Node(home.PanelHome.transform, "ScrollControl").AddComponent<ScrollManager>();
            home.scrollm = scroll.gameObject;
            (scroll.panel, scroll.bttn, scroll.center) = Carousel(scroll.transform, "Picture", 25);
            // Each button gets `Frame`, `Name`, a hidden `Play`, a `Lock` holder and a hidden
            // `Records`. The lock picture is active only for i ≥ 2, so the first two buttons show
            // no lock.
            for (int i = 0; i < 25; i++)
            {
                var b = scroll.bttn[i].transform;
                Picture(b, "Frame");
                Label(b, "Name");
                Picture(b, "Play" + (i + 1), Art("Play"), false);
                Picture(Node(b, "Lock").transform, "Lock" + (i + 1), Art("Lock"), i >= 2);
                Picture(b, "Records", Art("Records"), false);
            }
            // `MoveImage` holds the two nodes named after the `ScrollControl` handlers in
            // `Buttons`.
            scroll.bottunMoveImage = Node(scroll.transform, "MoveImage");
            Node(scroll.bottunMoveImage.transform, "BtnStartImage");
            Node(scroll.bottunMoveImage.transform, "BtnEndImage");

            // Local and online records.
            home.PanelRecord = Node(canvas, "PanelRecord", false);
            var recordPanel = home.PanelRecord.transform;
            // The records carousel links back to the home manager's object through `manager`.
            var records = Node(recordPanel, "ScoreScroll").AddComponent<Sc_ManagerScore1>();
            home.scrolmanag = records.gameObject;
            records.manager = home.gameObject;
            (records.panel, records.bttn, records.center) = Carousel(records.transform, "ScorePicture", 25);
            // Record buttons get the same frame, name and lock as the home carousel, with no play
            // or records nodes.
            for (int i = 0; i < 25; i++)
            {
                var b = records.bttn[i].transform;
                Picture(b, "Frame");
                Label(b, "Name");
                Picture(Node(b, "Lock").transform, "Lock" + (i + 1), Art("Lock"), i >= 2);
            }
            home.local = Picture(recordPanel, "TabLocal").gameObject;
            // `TabLocal` starts tinted (1, 1, 0), while `TabOnline` keeps its default colour.
            home.local.GetComponent<Image>().color = new Color(1, 1, 0);
            home.global = Picture(recordPanel, "TabOnline").gameObject;
            home.backclk = Node(recordPanel, "backclk");
            // Four x positions, 200 apart, from −300 to 300.
            home.posclk = new[] { -300f, -100f, 100f, 300f };
            home.connect = Connection(recordPanel, "Connect").gameObject;
            home.other_con = Node(recordPanel, "other_con");
            home.other_con1 = Node(recordPanel, "other_con1");
            // Record rows sit at `other_con1/Scroll/Content`.
            var content = Node(Node(home.other_con1.transform, "Scroll").transform, "Content").transform;
            // There are ten rows. Each has hidden `Highlight` and `Empty` nodes, a `Number` label
            // from 1 to 10, name, time and move labels, an avatar and an `Id/IdText` label. Only
            // the first three get a `Medal` picture, `Medal0` to `Medal2`.
            home.Record = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                var row = Node(content, "Record" + (i + 1)).transform;
                home.Record[i] = row.gameObject;
                Node(row, "Highlight", false);
                Node(row, "Empty", false);
                Label(row, "Number", "" + (i + 1));
                Label(row, "Name");
                Label(row, "Time");
                Label(row, "Move");
                if (i < 3) Picture(row, "Medal", Art("Medal" + i));
                Picture(row, "Avatar");
                Label(Node(row, "Id").transform, "IdText");
            }
            // `other_con1` has only `Scroll` so far, so this adds `other_con1_1` to
            // `other_con1_5`, and `MyAvatar` lands at index 6.
            Fill(home.other_con1.transform, 6);
            Picture(home.other_con1.transform, "MyAvatar", null, false);
            home.medal = Node(recordPanel, "medal", false);
            home.backscoreme = Node(recordPanel, "backscoreme", false);
            home.rank = Label(home.backscoreme.transform, "MyRank");
            // Six slots each, but only index 5, the player's own row under `backscoreme`, is set
            // here.
            home.tx_name = new Text[6];
            home.tx_time = new Text[6];
            home.tx_move = new Text[6];
            home.tx_name[5] = Label(home.backscoreme.transform, "MyName");
            home.tx_time[5] = Label(home.backscoreme.transform, "MyTime");
            home.tx_move[5] = Label(home.backscoreme.transform, "MyMove");
            // The panel already has nine children at this point, so `CoinBtn` is index 9.
            Fill(recordPanel, 9);
            Node(recordPanel, "CoinBtn");
            home.gm_Other = Node(recordPanel, "gm_Other");
            home.gm_Name = Node(recordPanel, "gm_Name");

            // The online group match: ranking and join (PanelScore), pictures and records (PanelGroup).
            home.PanelScore = Node(canvas, "PanelScore", false);
            // The group-match manager's object, `Manager_Score`, is the `Buttons` key for ranking,
            // join and play.
            var match = Node(home.PanelScore.transform, "Manager_Score").AddComponent<Sc_ManagerScore>();
            home.PanelJoinGroup = Node(home.PanelScore.transform, "PanelJoinGroup");
            var join = home.PanelJoinGroup.transform;
            // Two lock sprites, `lockmatch0` and `lockmatch1`. The join, group and play buttons
            // all start on `lockmatch1`.
            match.lockmatch = Arts("lockmatch", 2);
            match.pic = new Sprite[25];
            for (int i = 0; i < 25; i++) match.pic[i] = Art("Pic" + (i + 1));
            // The second slot stays null until `BtnGroup` is made under `PanelScore` further down.
            match.Btn = new[] { Picture(join, "BtnJoin", match.lockmatch[1]).gameObject, null };
            match.PanelNeed = Node(join, "PanelNeed", false);
            match.txneedscore = Label(match.PanelNeed.transform, "NeedScore");
            match.MessageNoWifi = Label(join, "NoWifi", "No Connection", false).gameObject;
            // `BtnJoin`, `PanelNeed` and `NoWifi` are indexes 0 to 2, so three placeholders follow
            // and `CoinBtn` is index 6.
            Fill(join, 6);
            Node(join, "CoinBtn");
            match.connect = Connection(home.PanelScore.transform, "Connect").gameObject;
            // The hidden ranking holds ten rows, `Rank1` to `Rank10`, each with nine badge
            // pictures, then the player's own `Me` row.
            match.panelname = Node(home.PanelScore.transform, "Ranking", false);
            for (int i = 0; i < 10; i++)
            {
                var row = Node(match.panelname.transform, "Rank" + (i + 1)).transform;
                Label(row, "Name");
                Label(row, "Score");
                Picture(row, "Avatar");
                var badges = Node(row, "Badges").transform;
                for (int j = 0; j < 9; j++) Picture(badges, "Badge" + j);
                Label(row, "Coins");
            }
            var me = Node(match.panelname.transform, "Me").transform;
            Label(me, "MyRank");
            Label(me, "MyScore");
            match.Btn[1] = Picture(home.PanelScore.transform, "BtnGroup", match.lockmatch[1]).gameObject;

            home.PanelGroup = Node(canvas, "PanelGroup", false);
            // The group carousel and the match manager link to each other through `managerGroup`
            // and `manager`.
            var group = Node(home.PanelGroup.transform, "GroupScroll").AddComponent<Sc_ManagerGroup>();
            match.managerGroup = group;
            group.manager = match.gameObject;
            (group.panel, group.bttn, group.center) = Carousel(group.transform, "Group", 6);
            for (int i = 0; i < 6; i++)
            {
                Picture(group.bttn[i].transform, "Picture");
                // The first five pictures are labelled 1 to 5; the sixth is `Total`.
                Label(group.bttn[i].transform, "Name", i < 5 ? "" + (i + 1) : "Total");
                Picture(group.bttn[i].transform, "Frame");
            }
            match.connectrecord = Connection(home.PanelGroup.transform, "ConnectRecord").gameObject;
            // The hidden records hold ten rows, `Player1` to `Player10`, each with a hidden `Mine`
            // node.
            match.panelnamerecord = Node(home.PanelGroup.transform, "Records", false);
            for (int i = 0; i < 10; i++)
            {
                var row = Node(match.panelnamerecord.transform, "Player" + (i + 1)).transform;
                Node(row, "Mine", false);
                Label(row, "Name");
                Picture(row, "Avatar");
                Label(row, "Time");
                Label(row, "Move");
                Label(row, "Total");
            }
            match.BtnPlay = Picture(home.PanelGroup.transform, "BtnPlay", match.lockmatch[1]).gameObject;
            match.txtimer = Label(home.PanelGroup.transform, "Timer");
            // Five children precede this, so one placeholder, `PanelGroup_5`, is added and
            // `CoinBtn` is index 6.
            Fill(home.PanelGroup.transform, 6);
            Node(home.PanelGroup.transform, "CoinBtn");

            // Avatar and name.
            home.PanelCharacter = Node(canvas, "PanelCharacter", false);
            var chPanel = home.PanelCharacter.transform;
            // Handlers in `Buttons["Manager_Character"]` are called on this object.
            var character = Node(chPanel, "Manager_Character").AddComponent<Sc_ManagerCharacter>();
            character.Charater = Picture(chPanel, "Avatar");
            character.PanelNeed = Node(chPanel, "PanelNeed", false);
            character.txneedscore = Label(character.PanelNeed.transform, "NeedScore");
            var input = Node(chPanel, "NameInput");
            // The name input carries an `Outline` that starts enabled; the phone and code inputs
            // below start with theirs disabled.
            input.AddComponent<Outline>();
            // One `Text` serves as both `txname` and `txinput`, and the home manager's
            // `tx_username` too. `type NameText ...` changes all three at once, once the panel is
            // shown.
            character.txname = character.txinput = Label(input.transform, "NameText");
            home.tx_username = character.txname;
            character.errortext = Label(chPanel, "ErrorText", "!", false).gameObject;
            character.SaveGreen = Node(chPanel, "SaveGreen", false);
            character.LockCh = Node(chPanel, "LockCh");
            // Two rows of three lock pictures, `Lock1` to `Lock6`.
            for (int r = 0; r < 2; r++)
            {
                var lockRow = Node(character.LockCh.transform, "LockRow" + r).transform;
                for (int c = 0; c < 3; c++) Picture(lockRow, "Lock" + (r * 3 + c + 1), Art("Lock"));
            }
            // Seven children precede this, so `PanelCharacter_7` is added and `CoinBtn` is index
            // 8.
            Fill(chPanel, 8);
            Node(chPanel, "CoinBtn");

            // Achievements.
            home.PanelAchivment = Node(canvas, "PanelAchivment", false);
            var acPanel = home.PanelAchivment.transform;
            var achivment = Node(acPanel, "Manager_Achivment").AddComponent<Sc_ManagerAchivment>();
            var icons = Node(acPanel, "Icons").transform;
            achivment.Achiv = new GameObject[9];
            // All nine icons start on the same `AchivLocked` sprite.
            for (int i = 0; i < 9; i++) achivment.Achiv[i] = Picture(icons, "Achivment" + (i + 1), Art("AchivLocked")).gameObject;
            achivment.panleNote = Node(acPanel, "Note", false);
            achivment.note = Label(achivment.panleNote.transform, "NoteText");
            // With `Manager_Achivment`, `Icons` and `Note` in place, two placeholders are added
            // and `CoinBtn` is index 5.
            Fill(acPanel, 5);
            Node(acPanel, "CoinBtn");

            home.PanelHelp = Node(canvas, "PanelHelp", false);
            // Help avatars sit at `HelpScroll/Viewport/HelpContent`.
            var helpContent = Node(Node(Node(home.PanelHelp.transform, "HelpScroll").transform, "Viewport").transform, "HelpContent").transform;
            home.HelpCharacter = new[] { Picture(helpContent, "HelpAvatar1").gameObject, Picture(helpContent, "HelpAvatar2").gameObject };

            // Message centre.
            home.PanelDirect = Node(canvas, "PanelDirect", false);
            var direct = Node(home.PanelDirect.transform, "ManagerDirect").AddComponent<Sc_ManagerDirect>();
            direct.connect = Connection(home.PanelDirect.transform, "Connect").gameObject;
            direct.gmParent = Node(home.PanelDirect.transform, "NewsScroll");
            direct.PanleBtn = Node(home.PanelDirect.transform, "NewsButtons");
            // Ten hidden news buttons, each an image with `Id`, `Subject`, `Icon`, `Avatar` and
            // `Date` children.
            for (int i = 0; i < 10; i++)
            {
                var news = Picture(direct.PanleBtn.transform, "News" + (i + 1), null, false).transform;
                Label(news, "Id");
                Label(news, "Subject");
                Node(news, "Icon");
                Picture(news, "Avatar");
                Label(news, "Date");
            }
            direct.spr = new[] { Art("NewsUnread"), Art("NewsRead") };
            direct.hnews = 150;
            direct.hgap = 10;
            // One hidden ads panel is held by both the home manager and the message manager.
            home.PanelAds = direct.Ads = Node(canvas, "PanelAds", false);
            Picture(home.PanelAds.transform, "AdsImage");

            home.PanelExit = Node(canvas, "PanelExit", false);
            Node(home.PanelExit.transform, "Yes");
            Node(home.PanelExit.transform, "No");
            Picture(home.PanelExit.transform, "Avatar");

            home.PanelUpdate = Notice(canvas, "PanelUpdate", "Download");
            // `DownloadOnly` follows the notice's six children, at index 6.
            Node(home.PanelUpdate.transform, "DownloadOnly");
            home.PanelMode = Notice(canvas, "PanelMode", "Join");
            home.PanelEndTest = Node(canvas, "PanelEndTest", false);

            // Subscription sign-up pages.
            home.PanelNumber = Node(canvas, "PanelNumber", false);
            var number = home.PanelNumber.transform;
            Node(number, "Close");
            // The sign-up panel has hidden phone, code, status, join, intro, member and cancel
            // pages, with the phone and code inputs as `Text` labels under input nodes.
            var phonePage = Node(number, "PhonePage", false).transform;
            Label(phonePage, "PhoneLabel");
            Node(phonePage, "BtnOkNumber");
            var phone = Node(phonePage, "PhoneInput");
            phone.AddComponent<Outline>().enabled = false;
            Label(phone.transform, "PhoneText");
            var codePage = Node(number, "CodePage", false).transform;
            home.txnumber = Label(codePage, "NumberText");
            Node(codePage, "BtnOkCode");
            Node(codePage, "BtnBackToPhone");
            Node(codePage, "CodeLabel");
            var code = Node(codePage, "CodeInput");
            code.AddComponent<Outline>().enabled = false;
            Label(code.transform, "CodeText");
            var status = Node(number, "StatusPage", false).transform;
            Node(status, "Wait");
            Label(status, "WaitText", "Connection...");
            Label(status, "ErrorText", "", false);
            Node(status, "BtnBack", false);
            Label(status, "NoNet", "", false);
            Node(number, "JoinPage", false);
            Node(number, "IntroPage", false);
            Node(number, "MemberPage", false);
            Picture(number, "Avatar");
            Node(number, "Cancel", false);
            Node(number, "CancelDone", false);

            // Six help pages, all hidden, after close, frame and avatar.
            home.HelpPanel = Node(canvas, "HelpPanel", false);
            Node(home.HelpPanel.transform, "Close");
            Node(home.HelpPanel.transform, "Frame");
            Picture(home.HelpPanel.transform, "Avatar");
            foreach (string page in new[] { "HelpAc", "HelpRe", "HelpSc", "HelpCh", "HelpMaEnd", "HelpMa" })
                Node(home.HelpPanel.transform, page, false);

            home.PanelBuy = Node(canvas, "PanelBuy", false);
            Node(home.PanelBuy.transform, "Yes");
            Node(home.PanelBuy.transform, "No");
            Picture(home.PanelBuy.transform, "Avatar");
            Label(home.PanelBuy.transform, "Question");
            Node(home.PanelBuy.transform, "CoinIcon");
            // The buy panel's `Item` and `Kind` labels start hidden and empty.
            Label(home.PanelBuy.transform, "Item", "", false);
            Label(home.PanelBuy.transform, "Kind", "", false);

            home.PanelDataUser = DataUser(canvas);
        }

        static void BuildGame()
        {
            // The camera and puzzle are roots, each with one script.
            new GameObject("Main Camera").AddComponent<Sc_Camera>();
            new GameObject("Puzzle").AddComponent<Sc_Puzzle>();
            // `ManagerGame` is the `Buttons` key for every in-game button.
            var game = new GameObject("ManagerGame").AddComponent<Sc_ManagerGame>();
            game.speedMove = 10;
            game.Count_Pic = 10;
            game.listShift = new List<GameObject>();
            game.listShiftpos = new List<float>();
            game.Pic = new GameObject[0];
            // `Host.Board`, `Host.Tap` and `show` read tiles as the children of this root by the
            // name `Board`. While it has no children, `Board` returns null and `tap` finds
            // nothing.
            game.ParentPic = new GameObject("Board");
            // The three table nodes start hidden.
            game.table4 = Node(null, "table4", false);
            game.table5 = Node(null, "table5", false);
            game.table6 = Node(null, "table6", false);
            // The tile template is scaled to 0.2 with a sprite renderer, a click script and a
            // collider. The collider starts disabled, so `Host.Tap` refuses a tile until a script
            // enables it.
            var tile = new GameObject("Tile");
            tile.transform.localScale = new Vector3(0.2f, 0.2f, 1);
            tile.AddComponent<SpriteRenderer>();
            tile.AddComponent<BoxCollider2D>().enabled = false;
            tile.AddComponent<Sc_ClickPic>();
            game.Pre_Pic = Engine.Prefab(tile);

            var canvas = Node(null, "Canvas").transform;
            game.txsubject = Label(canvas, "Title");
            game.Coin = Node(canvas, "Coin");
            game.txCoin = Label(game.Coin.transform, "CoinText");
            // This mute button is not stored on the game manager.
            Picture(canvas, "Btn_Mute");
            game.Character = Picture(canvas, "Avatar").gameObject;
            game.txTime = Label(canvas, "TimeText");
            game.txMove = Label(canvas, "MoveText");
            game.BestTime = Label(canvas, "BestTime");
            game.BestMove = Label(canvas, "BestMove");
            game.aTimer = Node(canvas, "aTimer");
            game.txWin = Label(canvas, "txWin", "", false);
            game.toolbar = Node(canvas, "toolbar");
            Node(game.toolbar.transform, "BtnHome");
            game.gm_refresh = Picture(game.toolbar.transform, "BtnRefresh").gameObject;
            game.tx_Counterrefresh = Label(game.gm_refresh.transform, "RefreshCount");
            game.gm_Show = Picture(game.toolbar.transform, "BtnShow").gameObject;
            game.tx_CounterShow = Label(game.gm_Show.transform, "ShowCount");
            Node(game.toolbar.transform, "BtnPause");
            game.btnHelp = Node(canvas, "btnHelp", false);
            game.MessageBox = Node(canvas, "MessageBox", false);
            Label(game.MessageBox.transform, "HelpLabel", "Tap");
            game.numHelp = Label(game.MessageBox.transform, "numHelp");
            Label(game.MessageBox.transform, "HelpEnd");
            // `hand` starts hidden, and `show` reports the pointer only while it is active.
            game.hand = Node(canvas, "hand", false);
            Node(game.hand.transform, "Pointer", false);
            game.HelpPanel = Node(canvas, "HelpPanel", false);
            Node(game.HelpPanel.transform, "Close");
            Label(game.HelpPanel.transform, "HelpText");
            Picture(game.HelpPanel.transform, "Avatar");
            // The hidden `Numbers` node gets sixteen labels, `Number0` to `Number15`, added to the
            // manager's `texta` list.
            var debug = Node(canvas, "Numbers", false).transform;
            for (int i = 0; i < 16; i++) game.texta.Add(Label(debug, "Number" + i));

            game.PanelWin = Node(canvas, "PanelWin", false);
            var win = game.PanelWin.transform;
            // `AnimationManage` is a root, and `WinCharacter` is held by both it and the game
            // manager.
            var anim = new GameObject("AnimationManage").AddComponent<Sc_ManagerAnimation>();
            game.AnimationManage = anim.gameObject;
            game.character = Picture(win, "WinCharacter", null, false).gameObject;
            anim.Character = game.character;
            // The win screen's parts all start hidden under `PanelWin`, including the time and
            // move labels for the current, local and global results.
            anim.YouWin = Node(win, "YouWin", false);
            anim.BackWin = Node(win, "BackWin", false);
            anim.Back = Node(win, "Back", false);
            anim.Now = Node(win, "Now", false);
            game.txwtime = Label(anim.Now.transform, "WinTime");
            game.txwmove = Label(anim.Now.transform, "WinMove");
            anim.NewRecord = Node(win, "NewRecord", false);
            anim.Local = Node(win, "Local", false);
            anim.LocalRecord = Node(win, "LocalRecord", false);
            game.txLtime = Label(anim.LocalRecord.transform, "LocalTime");
            game.txLmove = Label(anim.LocalRecord.transform, "LocalMove");
            anim.Global = Node(win, "Global", false);
            anim.GlobalRecord = Node(win, "GlobalRecord", false);
            game.txGtime = Label(anim.GlobalRecord.transform, "GlobalTime");
            game.txGmove = Label(anim.GlobalRecord.transform, "GlobalMove");
            anim.Achivmenttx = Node(win, "Achivmenttx", false);
            anim.Achivment = Node(win, "WinAchivment", false);
            game.Achivment = new[] { Picture(anim.Achivment.transform, "Badge1").gameObject, Picture(anim.Achivment.transform, "Badge2").gameObject, Picture(anim.Achivment.transform, "Badge3").gameObject };
            // `MenuWin` holds the next-level, home and refresh buttons.
            anim.MenuWin = Node(win, "MenuWin", false);
            Node(anim.MenuWin.transform, "BtnNextLevel");
            Node(anim.MenuWin.transform, "BtnHomeMenu");
            Node(anim.MenuWin.transform, "BtnRefresh2");

            // The game scene carries its own copy of the same hidden profile card as home.
            game.PanelDataUser = DataUser(canvas);
        }
    }
}
