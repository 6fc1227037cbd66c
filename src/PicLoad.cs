/*
 * Keeps one persistent object that seeds saved settings, plays the game's sounds and keeps the
 * mute state in step with the UI. Awake claims the static instance and writes PlayerPrefs defaults
 * only for missing keys, though a few keys are reset on every launch. Start resets more session
 * keys, binds the two AudioSource components and asks the Server object to refresh news and user
 * data. The "Mute" preference holds "true" when sound is on: each So_ method plays only then,
 * CheckMute and UnMute pick the matching button sprite for the loaded scene, and StopSound pauses
 * or resumes the AudioListener from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

[RequireComponent(typeof(AudioSource))]
public class PicLoad : MonoBehaviour
{
    public List<Sprite> Pic1, Pic2, Pic3, Pic4, Pic5, Pic6, Pic7, Pic8, Pic9, Pic10, Pic11, Pic12, Pic13, Pic14, Pic15, Pic16, Pic17, Pic18, Pic19, Pic20, Pic21, Pic22, Pic23, Pic24, Pic25;
    public bool Mute = true;
    /// <summary>
    /// Clips for the one-shot effects that the So_ methods play through audio2.
    /// </summary>
    public AudioClip click, btn, btn2, win, coin;
    public Color[] co;
    public Sprite[] Character;
    public Sprite[] Achivment;
    AudioSource audio1;
    /// <summary>
    /// Second AudioSource, used for every PlayOneShot effect so effects never interrupt the music
    /// source.
    /// </summary>
    AudioSource audio2;
    /// <summary>
    /// Index 1 is shown while sound is on and index 0 while it is off, so the array needs at least
    /// two sprites.
    /// </summary>
    public Sprite[] spr_mute;
    public GameObject btn_mute;
    public static PicLoad instance;
    /// <summary>
    /// Cleared after the first music start, so audio1.Play runs at most once per instance.
    /// </summary>
    bool play = true;
    public string[] str;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Destroy is deferred until the end of the frame, so a duplicate still runs the rest
            // of Awake and rewrites the preference keys below.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // These two keys are overwritten on every launch, unlike the defaults below, which are
        // written only when their key is missing.
        PlayerPrefs.SetInt("Version", 3);
        PlayerPrefs.SetString("HelpGame", "false");

        //Check New User
        if (!PlayerPrefs.HasKey("Name"))
        {
            // A missing "Name" marks a first run; "Mute" starts as "true", which means sound on.
            PlayerPrefs.SetString("MciGame", "False");
            PlayerPrefs.SetInt("Character",5);
            PlayerPrefs.SetString("Name", "Player");
            PlayerPrefs.SetString("Mute", "true");
            PlayerPrefs.SetString("1Pic1", "true");
        }

        //Check PhoneNum
        if (!PlayerPrefs.HasKey("PhoneNum"))
        {
            PlayerPrefs.SetString("PhoneNum", "0");
        }

        if (!PlayerPrefs.HasKey("CountCoin"))
        {
            // New players start with 30 coins; ShowCountCoin is only initialised together with
            // CountCoin.
            PlayerPrefs.SetInt("CountCoin", 30);
            PlayerPrefs.SetInt("ShowCountCoin", 0);
        }
        if (!PlayerPrefs.HasKey("AddCoin"))
        {
            PlayerPrefs.SetInt("AddCoin", 0);
        }
        if (!PlayerPrefs.HasKey("AllCoin"))
        {
            PlayerPrefs.SetInt("AllCoin", 0);
        }
        if (!PlayerPrefs.HasKey("LockCh1"))
        {
            // Only LockCh1 is checked, so the other five flags are taken as present whenever it
            // is.
            PlayerPrefs.SetInt("LockCh1", 0);
            PlayerPrefs.SetInt("LockCh2", 0);
            PlayerPrefs.SetInt("LockCh3", 0);
            PlayerPrefs.SetInt("LockCh4", 0);
            PlayerPrefs.SetInt("LockCh5", 0);
            PlayerPrefs.SetInt("LockCh6", 0);
        }
        if (!PlayerPrefs.HasKey("AccessGame"))
        {
            PlayerPrefs.SetString("AccessGame", "0");
            PlayerPrefs.SetString("AccessMode", "0");
        }
        PlayerPrefs.SetInt("checkacces", 0);

        if (!PlayerPrefs.HasKey("CountNews"))
        {
            PlayerPrefs.SetInt("CountNews", 0);
        }
        if (!PlayerPrefs.HasKey("CountNewsUser"))
        {
            PlayerPrefs.SetInt("CountNewsUser", 0);
        }
        if (!PlayerPrefs.HasKey("SetScoreForMatch"))
        {
            PlayerPrefs.SetInt("SetScoreForMatch", 0);
        }
        if (!PlayerPrefs.HasKey("StateGroup"))
        {
            PlayerPrefs.SetString("StateGroup", "No");
        }
        if (!PlayerPrefs.HasKey("NumPuzzle"))
        {
            PlayerPrefs.SetInt("NumPuzzle", 0);
        }

        if (!PlayerPrefs.HasKey("Score"))
        {
            PlayerPrefs.SetInt("Score", 0);
        }
        if (!PlayerPrefs.HasKey("timer"))
        {
            PlayerPrefs.SetInt("timer", 0);
        }
        if (!PlayerPrefs.HasKey("counter"))
        {
            PlayerPrefs.SetInt("counter", 0);
        }

        if (!PlayerPrefs.HasKey("updateuser"))
        {
            PlayerPrefs.SetString("updateuser", "no");
        }

        // Only Achivment1 guards this whole group; Start overwrites CountRefresh and CountShow
        // anyway.
        if (!PlayerPrefs.HasKey("Achivment1"))
        {
            PlayerPrefs.SetInt("Achivment1", 0);
            PlayerPrefs.SetInt("AchivCount1", 0);
            PlayerPrefs.SetInt("Achivment2", 0);
            PlayerPrefs.SetInt("AchivCount2", 0);
            PlayerPrefs.SetInt("Achivment3", 0);
            PlayerPrefs.SetInt("AchivCount3", 0);
            PlayerPrefs.SetInt("Achivment4", 0);
            PlayerPrefs.SetInt("AchivCount4", 0);
            PlayerPrefs.SetInt("AchivWin", 0);
            PlayerPrefs.SetInt("AchivWin1", 0);
            PlayerPrefs.SetInt("AchivWin2", 0);
            PlayerPrefs.SetInt("AchivPic1", 0);
            PlayerPrefs.SetInt("AchivPic2", 0);
            PlayerPrefs.SetInt("AchivPic3", 0);
            PlayerPrefs.SetInt("AchivPic4", 0);
            PlayerPrefs.SetInt("AchivPic5", 0);
            PlayerPrefs.SetInt("AchivPic6", 0);
            PlayerPrefs.SetInt("AchivPic7", 0);
            PlayerPrefs.SetInt("AchivPic8", 0);
            PlayerPrefs.SetInt("AchivPic9", 0);
            PlayerPrefs.SetInt("AchivPic10", 0);
            PlayerPrefs.SetInt("AchivPic11", 0);
            PlayerPrefs.SetInt("AchivPic12", 0);
            PlayerPrefs.SetInt("AchivPic13", 0);
            PlayerPrefs.SetInt("AchivPic14", 0);
            PlayerPrefs.SetInt("AchivPic15", 0);
            PlayerPrefs.SetInt("AchivPic16", 0);
            PlayerPrefs.SetInt("AchivPic17", 0);
            PlayerPrefs.SetInt("CountRefresh", 0);
            PlayerPrefs.SetInt("CountShow", 0);

        }
    }

    void SetName()
    {
        string name;

        // Random.Range with ints excludes its upper bound, so the index covers the whole array and
        // the suffix runs from 101 to 998; a prefix "Ace" could give "Ace457". An empty array
        // gives index 0 and throws.
        name = str[UnityEngine.Random.Range(0, str.Count())];
        name = name + UnityEngine.Random.Range(101, 999);

        PlayerPrefs.SetString("Name", name);
    }

    // Use this for initialization
    void Start()
    {
        // Session keys reset on every launch after Awake has seeded the defaults; AchivWin,
        // CountRefresh and CountShow replace whatever Awake may have just written.
        PlayerPrefs.SetInt("PicStart", 1);
        PlayerPrefs.SetInt("UpGroup", 1);
        PlayerPrefs.SetInt("AchivWin", 0);
        PlayerPrefs.SetInt("CountRefresh", 2);
        PlayerPrefs.SetInt("CountShow", 5);
        PlayerPrefs.SetString("Game","Home");

        // Needs at least two AudioSource components on this object: the first plays music, the
        // second effects.
        audio1 = GetComponents<AudioSource>()[0];
        audio2 = GetComponents<AudioSource>()[1];

        if (PlayerPrefs.HasKey("Name"))
        {
            print("PICLOAD");
            // Requires an object named Server carrying Sc_Server in the scene; GameObject.Find
            // returns null otherwise and the call throws.
            GameObject.Find("Server").GetComponent<Sc_Server>().GetCountNews();
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
            GameObject.Find("Server").GetComponent<Sc_Server>().CheckUpdeateToServer();
        }
    }

    public void So_Music()
    {
        // The play flag makes this a one-time start; later mute changes pause and resume through
        // AudioListener instead of restarting the music.
        if (PlayerPrefs.GetString("Mute") == "true" && play)
        {
            play = false;
            audio1.Play();
        }
    }
    public void So_Click()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            audio2.PlayOneShot(click, 1F);
        }
    }
    public void So_Win()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            audio2.PlayOneShot(win, 1F);
        }
    }
    public void So_Btn()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            audio2.PlayOneShot(btn, 1F);
        }
    }

    public void So_Btn2()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            audio2.PlayOneShot(btn2, 1F);
        }
    }

    public void So_Coin()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            audio2.PlayOneShot(coin, 1F);
        }
    }

    public void CheckMute()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            // The home scene's button is named "btn_Mute" and is skipped while the "Game"
            // preference is "Group"; the game scene's button is "Btn_Mute".
            if (Application.loadedLevelName == "Scene_Home" && PlayerPrefs.GetString("Game") != "Group" )
            {
                GameObject.Find("btn_Mute").GetComponent<Image>().sprite = spr_mute[1];
            }
            if (Application.loadedLevelName == "Scene_Game" )
            {
                GameObject.Find("Btn_Mute").GetComponent<Image>().sprite = spr_mute[1];
            }
        }
        else
        {
            if (Application.loadedLevelName == "Scene_Home" && PlayerPrefs.GetString("Game") != "Group")
            {
                GameObject.Find("btn_Mute").GetComponent<Image>().sprite = spr_mute[0];
            }
            if (Application.loadedLevelName == "Scene_Game")
            {
                GameObject.Find("Btn_Mute").GetComponent<Image>().sprite = spr_mute[0];
            }
        }
    }

    /// <summary>
    /// Set false after the first toggle; only the first switch back to sound-on applies the extra
    /// pause flip below, which StopSound then sets again from the preference.
    /// </summary>
    bool f = true;
    public void UnMute()
    {
        // Sprites are set to the state after the toggle: turning sound off shows index 0, and the
        // button sound plays before the preference changes.
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            if (Application.loadedLevelName == "Scene_Home")
            {
                GameObject.Find("btn_Mute").GetComponent<Image>().sprite = spr_mute[0];
            }
            if (Application.loadedLevelName == "Scene_Game")
            {
                GameObject.Find("Btn_Mute").GetComponent<Image>().sprite = spr_mute[0];
            }
            So_Btn();
        }
        else
        {
            if (Application.loadedLevelName == "Scene_Home")
            {
                GameObject.Find("btn_Mute").GetComponent<Image>().sprite = spr_mute[1];
            }
            if (Application.loadedLevelName == "Scene_Game")
            {
                GameObject.Find("Btn_Mute").GetComponent<Image>().sprite = spr_mute[1];
            }
        }

        // Trace from "true": the preference becomes "false", f is cleared, and StopSound pauses
        // the listener. From "false": it becomes "true", the music starts if it never has, and
        // StopSound unpauses.
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            PlayerPrefs.SetString("Mute","false");
            f = false;
        }
        else
        {
            PlayerPrefs.SetString("Mute", "true");
            So_Music();
            if (f == true)
            {
                AudioListener.pause = !AudioListener.pause;
                f = false;
            }
        }

        // Sets AudioListener.pause from the new "Mute" preference.
        StopSound();
    }

    /// <summary>
    /// Pauses all sound while the "Mute" preference is anything but "true", and plays it otherwise.
    /// </summary>
    public void StopSound()
    {
        AudioListener.pause = PlayerPrefs.GetString("Mute") != "true";
    }

    
}
