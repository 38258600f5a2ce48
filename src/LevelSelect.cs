/*
 * Runs the level-select menu for three stages (day, night and rain), each with ten levels. Start
 * seeds the PlayerPrefs counters "un_lock", "un_lock_Night" and "un_lock_Rain" and hides each
 * stage's per-level objects up to its counter. If NextLoadingBar left a "levelNext" code of 2, 3
 * or 4, Start then reopens the matching stage panel. Each level button method saves its number
 * under "level", plays the click sound and sets bar.stageno to 1, 2 or 3 for its stage. It then
 * starts a coroutine that swaps the menus for the loading screen and enables the PlayLoadingBar
 * component on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    public int Ali;
    public GameObject Levelpanal, play_panal, MenuImage, btn_back, btn_back_stage;
    /// <summary>
    /// Day objects for levels 2 to 10; LockOrUnlockCheck hides each one once "un_lock" reaches its
    /// number. Level 1 has no entry, so nothing ever hides for it.
    /// </summary>
    public GameObject load_2, load_3, load_4, load_5, load_6, load_7, load_8, load_9, load_10;
    /// <summary>
    /// Night counterparts of the day objects, hidden by LockOrUnlockCheck_Night against
    /// "un_lock_Night".
    /// </summary>
    public GameObject Night_load_2, Night_load_3, Night_load_4, Night_load_5, Night_load_6, Night_load_7, Night_load_8, Night_load_9, Night_load_10;
    /// <summary>
    /// Rain counterparts, hidden by LockOrUnlockCheck_Rain against "un_lock_Rain".
    /// </summary>
    public GameObject RainLoad_2, RainLoad_3, RainLoad_4, RainLoad_5, RainLoad_6, RainLoad_7, RainLoad_8, RainLoad_9, RainLoad_10;

    /// <summary>
    /// Loading-screen objects, switched on by the coroutines; Update copies progbar's value into
    /// sliderText every frame.
    /// </summary>
    public GameObject loadingscreenbg;
    public Slider progbar;
    public Text sliderText;
    /// <summary>
    /// Fetched from this same GameObject in Start, and only ever enabled by the coroutines. The
    /// public bar field is assigned separately in the Inspector, and it is bar whose stageno the
    /// level methods set.
    /// </summary>
    private PlayLoadingBar playbar;



    // Use this for initialization
    void Start()
    {
        // These are fetched before anything else because the panel methods that Start may call
        // below play source.
        playbar = GetComponent<PlayLoadingBar>();
        source = GetComponent<AudioSource>();
        // Each initialize call runs before its check so that the counter already holds a value
        // when the check reads it.
        initializePlayerPreference();
        LockOrUnlockCheck();
        initializePlayerPreference_Night();
        LockOrUnlockCheck_Night();
        initializePlayerPreference_Rain();
        LockOrUnlockCheck_Rain();

        // "levelNext" holds the build index of the scene NextLoadingBar was in when its bar
        // filled: 2 reopens the day panel, 3 the night panel and 4 the rain panel. Each branch
        // resets the key to 0 before the next test, so at most one branch runs and the redirect
        // happens only once. Any other value leaves the menu as the scene loaded it.
        if (PlayerPrefs.GetInt("levelNext") == 2)
        {
            // LEVEL_NEXT keeps the code after the stored key has been cleared.
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            DayPanel();
            // DayPanel already hides StagesPanel; the play panel and menu image are also hidden so
            // the player lands directly on the stage panel.
            StagesPanel.SetActive(false);
            play_panal.SetActive(false);
            MenuImage.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelNext") == 3)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            NightPanel();
            StagesPanel.SetActive(false);
            play_panal.SetActive(false);
            MenuImage.SetActive(false);
        }
        if(PlayerPrefs.GetInt("levelNext") == 4)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            SnowPanel();
            StagesPanel.SetActive(false);
            play_panal.SetActive(false);
            MenuImage.SetActive(false);
        }

    }



    void Update()
    {
        // Escape acts only while Levelpanal is active. back_level keeps it active and swaps
        // btn_back for btn_back_stage.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Levelpanal.activeSelf)
            {
                back_level();
                print("back...");
            }
        }

        // The "0%" format multiplies by 100 and rounds, so 0.374 shows as "37%" and 1 as "100%".
        // This runs every frame, including before the loading screen is shown.
        sliderText.text = progbar.value.ToString("0%");

    }
    IEnumerator my_play_game()
    {
        // StartCoroutine runs this body synchronously up to the yield. As a result, the time scale
        // is reset and the loading screen is already visible by the time the calling level method
        // continues.
        Time.timeScale = 1f;
        loadingscreenbg.SetActive(true);
        progbar.gameObject.SetActive(true);
        sliderText.gameObject.SetActive(true);

       

        Levelpanal.SetActive(false);
        Debug.Log("Here We r");
        // A zero-second wait still suspends the coroutine until a later frame, so playbar is
        // enabled only after the panel changes above have been in place for a frame.
        yield return new WaitForSeconds(0);
        playbar.enabled = true;

    }

    /// <summary>
    /// This works like my_play_game but also hides NightPanal. The rain level methods use it as
    /// well and hide RainPanal themselves.
    /// </summary>
    IEnumerator my_play_game_Night()
    {
        Time.timeScale = 1f;
        loadingscreenbg.SetActive(true);
        progbar.gameObject.SetActive(true);
        sliderText.gameObject.SetActive(true);
        Levelpanal.SetActive(false);
        NightPanal.SetActive(false);
        yield return new WaitForSeconds(0);
        playbar.enabled = true;

    }
    public void level_1()
    {


        // Day, night and rain all store their level number under the same "level" key, so only
        // bar.stageno tells the stages apart: 1 here for day.
        PlayerPrefs.SetInt("level", 1);
        StartCoroutine(my_play_game());

        // The AudioSource is enabled before Play because a disabled AudioSource does not play.
        source.enabled = true;
        source.Play();

        DayPanal.SetActive(false);
        bar.stageno = 1;

    }

    /// <summary>
    /// level_2 to level_10 differ from level_1 only in the saved number and in playing the click
    /// before starting the coroutine. Both happen in the same frame, so the order has no visible
    /// effect.
    /// </summary>
    public void level_2()
    {
        PlayerPrefs.SetInt("level", 2);
        StartCoroutine(my_play_game());
        source.enabled = true;
        source.Play();
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_3()
    {
        PlayerPrefs.SetInt("level", 3);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_4()
    {
        PlayerPrefs.SetInt("level", 4);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_5()
    {
        PlayerPrefs.SetInt("level", 5);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_6()
    {
        PlayerPrefs.SetInt("level", 6);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_7()
    {
        PlayerPrefs.SetInt("level", 7);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_8()
    {
        PlayerPrefs.SetInt("level", 8);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_9()
    {
        PlayerPrefs.SetInt("level", 9);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }

    public void level_10()
    {
        PlayerPrefs.SetInt("level", 10);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game());
        DayPanal.SetActive(false);
        bar.stageno = 1;
    }


   // NightLevels
    public void Nightlevel_1()
    {


        // Night levels save the same "level" numbers as the day levels and mark the stage by
        // setting stageno to 2.
        PlayerPrefs.SetInt("level", 1);
      

        source.enabled = true;
        source.Play();
        
        // The night coroutine hides Levelpanal and NightPanal before its yield.
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_2()
    {
        PlayerPrefs.SetInt("level", 2);
       
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_3()
    {
        PlayerPrefs.SetInt("level", 3);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_4()
    {
        PlayerPrefs.SetInt("level", 4);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_5()
    {
        PlayerPrefs.SetInt("level", 5);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_6()
    {
        PlayerPrefs.SetInt("level", 6);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_7()
    {
        PlayerPrefs.SetInt("level", 7);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_8()
    {
        PlayerPrefs.SetInt("level", 8);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_9()
    {
        PlayerPrefs.SetInt("level", 9);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }

    public void Nightlevel_10()
    {
        PlayerPrefs.SetInt("level", 10);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        NightPanal.SetActive(false);
        bar.stageno = 2;
    }
    //Rain
    
    public void Rainlevel_1()
    {


        // Rain levels also save "level" 1 to 10, and they set stageno to 3 to tell themselves
        // apart from day and night.
        PlayerPrefs.SetInt("level", 1);


        source.enabled = true;
        source.Play();

        // The night coroutine is reused here, which also hides NightPanal; RainPanal is hidden by
        // this method itself.
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_2()
    {
        PlayerPrefs.SetInt("level", 2);

        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_3()
    {
        PlayerPrefs.SetInt("level", 3);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_4()
    {
        PlayerPrefs.SetInt("level", 4);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_5()
    {
        PlayerPrefs.SetInt("level", 5);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_6()
    {
        PlayerPrefs.SetInt("level", 6);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_7()
    {
        PlayerPrefs.SetInt("level", 7);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_8()
    {
        PlayerPrefs.SetInt("level", 8);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_9()
    {
        PlayerPrefs.SetInt("level", 9);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    public void Rainlevel_10()
    {
        PlayerPrefs.SetInt("level", 10);
        source.enabled = true;
        source.Play();
        StartCoroutine(my_play_game_Night());
        RainPanal.SetActive(false);
        bar.stageno = 3;
    }

    /// <summary>
    /// Each stage opener hides StagesPanel and shows one stage panel, leaving the other two as they
    /// are. BackTostages hides all three again.
    /// </summary>
    public void DayPanel()
    {
        source.enabled = true;
        source.Play();

        StagesPanel.SetActive(false);
        DayPanal.SetActive(true);
    }

    public void NightPanel()
    {
        source.enabled = true;
        source.Play();

        StagesPanel.SetActive(false);
        NightPanal.SetActive(true);
    }
    /// <summary>
    /// This opens RainPanal, the panel whose levels run through the Rainlevel methods. Start calls
    /// it for "levelNext" code 4.
    /// </summary>
    public void SnowPanel()
    {
        source.enabled = true;
        source.Play();

        StagesPanel.SetActive(false);
        RainPanal.SetActive(true);
    }

    /// <summary>
    /// All three stage panels are hidden whichever one is open, so this single method serves as the
    /// back action from any of them.
    /// </summary>
    public void BackTostages()
    {
        source.enabled = true;
        source.Play();

        StagesPanel.SetActive(true);
        DayPanal.SetActive(false);
        NightPanal.SetActive(false);
        RainPanal.SetActive(false);
    }


    /// <summary>
    /// Levelpanal is shown, and the back buttons are swapped so that btn_back_stage becomes the
    /// visible one.
    /// </summary>
    public void back_level()
    {
        Levelpanal.SetActive(true);
        btn_back.SetActive(false);
        btn_back_stage.SetActive(true);
    }

    void initializePlayerPreference()
    {
        // The key is written only when absent, so a saved count is never overwritten. A value of 1
        // passes none of the thresholds in LockOrUnlockCheck, so no level object is hidden.
        if (!PlayerPrefs.HasKey("un_lock"))
        {
            PlayerPrefs.SetInt("un_lock", 1);
        }
    }
    void LockOrUnlockCheck()
    {
        // Each threshold is tested independently. For example, un_lock = 4 hides load_2, load_3
        // and load_4, while load_5 to load_10 keep the state the scene gave them. The checks only
        // hide objects, so any value above 10 acts like 10 and any value below 2 hides nothing.
        if (PlayerPrefs.GetInt("un_lock") >= 2)
        {
            load_2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 3)
        {
            load_3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 4)
        {
            load_4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 5)
        {
            load_5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 6)
        {
            load_6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 7)
        {
            load_7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 8)
        {
            load_8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("un_lock") >= 9)
        {
            load_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 10)
        {
            load_10.SetActive(false);
        }
    }

    void initializePlayerPreference_Night()
    {
        if (!PlayerPrefs.HasKey("un_lock_Night"))
        {
            PlayerPrefs.SetInt("un_lock_Night", 1);
        }
    }
    void LockOrUnlockCheck_Night()
    {
        // Uses the same thresholds as the day check, read from "un_lock_Night".
        if (PlayerPrefs.GetInt("un_lock_Night") >= 2)
        {
            Night_load_2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 3)
        {
            Night_load_3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 4)
        {
            Night_load_4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 5)
        {
            Night_load_5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 6)
        {
            Night_load_6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 7)
        {
            Night_load_7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 8)
        {
            Night_load_8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("un_lock_Night") >= 9)
        {
            Night_load_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Night") >= 10)
        {
            Night_load_10.SetActive(false);
        }
    }

    //Rain

    void initializePlayerPreference_Rain()
    {
        if (!PlayerPrefs.HasKey("un_lock_Rain"))
        {
            PlayerPrefs.SetInt("un_lock_Rain", 1);
        }
    }
    void LockOrUnlockCheck_Rain()
    {
        // Uses the same thresholds as the day check, read from "un_lock_Rain".
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 2)
        {
            RainLoad_2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 3)
        {
            RainLoad_3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 4)
        {
            RainLoad_4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 5)
        {
            RainLoad_5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 6)
        {
            RainLoad_6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 7)
        {
            RainLoad_7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 8)
        {
            RainLoad_8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("un_lock_Rain") >= 9)
        {
            RainLoad_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock_Rain") >= 10)
        {
            RainLoad_10.SetActive(false);
        }
    }


    /// <summary>
    /// Assigned in the Inspector. Each level method sets its stageno to 1 for day, 2 for night or 3
    /// for rain.
    /// </summary>
    public PlayLoadingBar bar;
    int Totalcoins;
    /// <summary>
    /// Click sound, fetched in Start from this GameObject. It must exist there, since every button
    /// method plays it.
    /// </summary>
    private AudioSource source;
    public GameObject StagesPanel;
    /// <summary>
    /// Copy of the "levelNext" code that Start acted on.
    /// </summary>
    private int LEVEL_NEXT;
    /// <summary>
    /// Stage panels that DayPanel, NightPanel and SnowPanel show one at a time and that
    /// BackTostages hides together.
    /// </summary>
    public GameObject DayPanal;
    public GameObject NightPanal;
    public GameObject RainPanal;
    bool ads;
    bool ads_1;


}
