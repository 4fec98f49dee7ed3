/*
 * Drives the front-end scene: a title screen, a main menu with story, endless and info entries, a
 * level menu for four levels, and a panel per level with two stages each. On load it reads the
 * "LMD" preference and may skip the title to open the main menu or one level panel directly, then
 * resets that preference to 0. Visibility is switched by setting each Button's enabled flag
 * together with its image, while FE_mainmenu and FE_bg animators are driven through triggers.
 * LevelStatus unlock flags decide which stage buttons can be clicked and which show the unlocked
 * sprite. Starting a stage slides the background, waits, then loads the stage scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class FE_Script : MonoBehaviour
{
    /// <summary>
    /// Filled from the "LMD" preference in Awake. Start maps 999 to the main menu and 1 to 4 to the
    /// matching level panel. Any other value, including the 0 that GetInt returns when the key is
    /// absent, leaves the normal title flow.
    /// </summary>
    public int LoadMenuDirect;

    public FE_maintitle GetMainTitle;
    /// <summary>
    /// The three main menu entries always get the same enter trigger together, and the exit trigger
    /// when another screen opens.
    /// </summary>
    public FE_mainmenu GetMainMenu_story;
    public FE_mainmenu GetMainMenu_endless;
    public FE_mainmenu GetMainMenu_info;
    /// <summary>
    /// GetBG receives the alert trigger on the direct routes, and GetMainBG the slide trigger
    /// before a scene loads.
    /// </summary>
    public FE_bg GetBG;
    public FE_bg GetMainBG;

    public SpriteRenderer myCalrelio;
    public SpriteRenderer myMaintitle;
    public AudioSource myMainTitleSFX;
    public SpriteRenderer myPresents;
    public Button myPlayButton;

    public Button myLevelModeButton;
    public Button myEndlessModeButton;
    public Button myInfoButton;

    public Image myInfoCard;
    public Image myHelp;
    /// <summary>
    /// Hidden as soon as unlockLevel_2_1 is 1. Start_Endless checks the same flag before it
    /// launches endless mode.
    /// </summary>
    public Text myEndlessUnlock;

    /// <summary>
    /// Source of every unlock check here, with 1 meaning unlocked.
    /// </summary>
    public LevelStatus myLevelStatus;

    /// <summary>
    /// Set true only after ShowLevelMenu's delay has shown the level menu, and cleared by
    /// HideLevelMenu. While it is true, LevelMode skips the exit triggers and doesn't open the menu
    /// again.
    /// </summary>
    bool isMMdisplayed;
    public Button backtoMM_button;
    public Button backtoLM_button;
    public Button select_L1;
    public Button select_L2;
    public Button select_L3;
    public Button select_L4;

	bool isLevel01Disp;
    public Button level01_header;
    public Text Level01_Description;
	public Button level01_01;
    public FE_mainmenu level01_01script;
    public Button level01_02;
    /// <summary>
    /// Put on the stage button's image through overrideSprite once the matching unlock flag is 1.
    /// While the stage is locked, the button keeps its default sprite.
    /// </summary>
    public Sprite level01_02UL;
    public FE_mainmenu level01_02script;

    bool isLevel02Disp;
    public Button level02_header;
    public Text Level02_Description;
	public Button level02_01;
    public Sprite level02_01UL;
    public FE_mainmenu level02_01script;
    public Button level02_02;
    public Sprite level02_02UL;
    public FE_mainmenu level02_02script;

    bool isLevel03Disp;
    public Button level03_header;
    public Text Level03_Description;
	public Button level03_01;
    public Sprite level03_01UL;
    public FE_mainmenu level03_01script;
    public Button level03_02;
    public Sprite level03_02UL;
    public FE_mainmenu level03_02script;

    bool isLevel04Disp;
    public Button level04_header;
    public Text Level04_Description;
	public Button level04_01;
    public Sprite level04_01UL;
    public FE_mainmenu level04_01script;
    public Button level04_02;
    public Sprite level04_02UL;
    public FE_mainmenu level04_02script;


    /// <summary>
    /// Reading the preference in Awake makes the value ready before Start chooses a route.
    /// </summary>
    void Awake()
    {
        LoadMenuDirect = PlayerPrefs.GetInt("LMD");
    }

    void Start()
    {
        // Repeated in ShowMainMenu and IE_BackToMainMenu so the text stays hidden on every way
        // into the main menu.
        if (myLevelStatus.unlockLevel_2_1 == 1) {
            myEndlessUnlock.enabled = false;
        }

        // Each route resets "LMD" to 0 right after starting its coroutine, so the next load of
        // this scene shows the title again unless the key is set anew. Example: with 3 stored,
        // GotoLevel_Three_Directly starts and the key becomes 0.
        if (LoadMenuDirect == 999) 
        {
            // StartCoroutine with a string looks the method up by name at run time, so renaming a
            // coroutine also means changing its string here and in every other such call.
            StartCoroutine("GotoMainMenuDirectly");
            PlayerPrefs.SetInt("LMD", 0);
        }

        if (LoadMenuDirect == 1) 
        {
            StartCoroutine("GotoLevel_One_Directly");
            PlayerPrefs.SetInt("LMD", 0);
        }

        if (LoadMenuDirect == 2) 
        {
            StartCoroutine("GotoLevel_Two_Directly");
            PlayerPrefs.SetInt("LMD", 0);
        }
        
        if (LoadMenuDirect == 3) 
        {
            StartCoroutine("GotoLevel_Three_Directly");
            PlayerPrefs.SetInt("LMD", 0);
        }  
        
        if (LoadMenuDirect == 4) 
        {
            StartCoroutine("GotoLevel_Four_Directly");
            PlayerPrefs.SetInt("LMD", 0);
        }                
         
    }
		
	/// <summary>
	/// Leaves the title screen by destroying the title sprite renderers, hiding the play button and
	/// showing the three main buttons with their enter triggers. Destroy here removes only the
	/// SpriteRenderer components, not their GameObjects.
	/// </summary>
	public void ShowMainMenu()
	{
        Destroy(myCalrelio);
		Destroy(myMaintitle);
        myPlayButton.enabled = false;
        myPlayButton.image.enabled = false;
		GetMainMenu_story.EnterMainMenu();
        GetMainMenu_endless.EnterMainMenu();
        GetMainMenu_info.EnterMainMenu();
        myLevelModeButton.enabled = true;
        myLevelModeButton.image.enabled = true;
        myEndlessModeButton.enabled = true;
        myEndlessModeButton.image.enabled = true;
        myInfoButton.enabled = true;
        myInfoButton.image.enabled = true;
        if (myLevelStatus.unlockLevel_2_1 == 1) {
            myEndlessUnlock.enabled = false;
        }
	}


    /// <summary>
    /// Waits 0.4 seconds so the exit animations started by the caller can play. It then swaps the
    /// back-to-level button for the back-to-main button, shows the four level selectors and marks
    /// the level menu as shown.
    /// </summary>
    IEnumerator ShowLevelMenu()
    {
        yield return new WaitForSeconds(0.4f);
        backtoLM_button.enabled = false;
        backtoLM_button.image.enabled = false;
        backtoMM_button.enabled = true;
        backtoMM_button.image.enabled = true;
        select_L1.enabled = true;
        select_L1.image.enabled = true;
        select_L2.enabled = true;
        select_L2.image.enabled = true;
        select_L3.enabled = true;
        select_L3.image.enabled = true;
        select_L4.enabled = true;
        select_L4.image.enabled = true;
        isMMdisplayed = true;
    }

    /// <summary>
    /// The exit triggers and ShowLevelMenu start only while the level menu is down. HideLevel01
    /// runs either way.
    /// </summary>
    public void LevelMode()
    {
        if (isMMdisplayed == false) {
            GetMainMenu_endless.ExitOthers();
            GetMainMenu_story.ExitOthers();
            GetMainMenu_info.ExitOthers();
            StartCoroutine("ShowLevelMenu");
        }
        HideLevel01();
    }

    /// <summary>
    /// Returns from any level panel. All four panels are hidden at once, and the level menu appears
    /// after ShowLevelMenu's 0.4 second delay.
    /// </summary>
    public void BackToLevelMode()
    {
        StartCoroutine("ShowLevelMenu");
        HideLevel01();
        HideLevel02();
        HideLevel03();
        HideLevel04();
    }

    /// <summary>
    /// Clears isMMdisplayed so a later LevelMode call opens the level menu again.
    /// </summary>
    public void HideLevelMenu()
    {
        backtoMM_button.enabled = false;
        backtoMM_button.image.enabled = false;
        select_L1.enabled = false;
        select_L1.image.enabled = false;
        select_L2.enabled = false;
        select_L2.image.enabled = false;
        select_L3.enabled = false;
        select_L3.image.enabled = false;
        select_L4.enabled = false;
        select_L4.image.enabled = false;
        isMMdisplayed = false;
    }

    public void BackToMainMenu()
    {
        StartCoroutine("IE_BackToMainMenu");
    }


    /// <summary>
    /// The main buttons come back at once. After 0.2 seconds the three entries get their enter
    /// trigger, and the info card and help image are hidden. HideLevelMenu runs last, so the
    /// back-to-main button enabled just before it ends hidden and isMMdisplayed ends false.
    /// </summary>
    IEnumerator IE_BackToMainMenu()
    {
        myLevelModeButton.enabled = true;
        myLevelModeButton.image.enabled = true;
        myEndlessModeButton.enabled = true;
        myEndlessModeButton.image.enabled = true;
        myInfoButton.enabled = true;
        myInfoButton.image.enabled = true;
        yield return new WaitForSeconds(0.2f);
        GetMainMenu_story.EnterMainMenu();
        GetMainMenu_endless.EnterMainMenu();
        GetMainMenu_info.EnterMainMenu();
        if (myLevelStatus.unlockLevel_2_1 == 1) {
            myEndlessUnlock.enabled = false;
        }
        backtoMM_button.enabled = true;
        backtoMM_button.image.enabled = true;
        backtoLM_button.enabled = false;
        backtoLM_button.image.enabled = false;
        myInfoCard.enabled = false;
        myHelp.enabled = false;
        HideLevelMenu();
    }


    /// <summary>
    /// Used when "LMD" held 999. It removes the title renderers, turns off the play button with its
    /// animator, the title sprite and its audio source, and shows the main buttons. It then alerts
    /// the background and fires the enter triggers 0.2 seconds later.
    /// </summary>
    IEnumerator GotoMainMenuDirectly()
    {
        
        if (myLevelStatus.unlockLevel_2_1 == 1) {
            myEndlessUnlock.enabled = false;
        }

        Destroy(myCalrelio);
        Destroy(myPresents);

        myPlayButton.image.enabled = false;
        myPlayButton.enabled = false;
        // The animator is switched off as well as the button, so the button's animation no longer
        // runs while it stays hidden.
        myPlayButton.animator.enabled = false;
        myMaintitle.enabled = false;
        myMainTitleSFX.enabled = false;

        myLevelModeButton.enabled = true;
        myLevelModeButton.image.enabled = true;
        myEndlessModeButton.enabled = true;
        myEndlessModeButton.image.enabled = true;
        myInfoButton.enabled = true;
        myInfoButton.image.enabled = true;

        GetBG.Alert();
        yield return new WaitForSeconds(0.2f);
        GetMainMenu_story.EnterMainMenu();
        GetMainMenu_endless.EnterMainMenu();
        GetMainMenu_info.EnterMainMenu();
    }


    /// <summary>
    /// Does the same title teardown as GotoMainMenuDirectly, but hides the main buttons because the
    /// level one panel opens directly after the 0.2 second wait. The three coroutines below differ
    /// only in the panel they open.
    /// </summary>
    IEnumerator GotoLevel_One_Directly()
    {
        Destroy(myCalrelio);
        Destroy(myPresents);

        myPlayButton.image.enabled = false;
        myPlayButton.enabled = false;
        myPlayButton.animator.enabled = false;
        myMaintitle.enabled = false;
        myMainTitleSFX.enabled = false;

        myLevelModeButton.enabled = false;
        myLevelModeButton.image.enabled = false;
        myEndlessModeButton.enabled = false;
        myEndlessModeButton.image.enabled = false;
        myInfoButton.enabled = false;
        myInfoButton.image.enabled = false;

        GetBG.Alert();
        yield return new WaitForSeconds(0.2f);
        DisplayLevel01();
    }

    IEnumerator GotoLevel_Two_Directly()
    {
        Destroy(myCalrelio);
        Destroy(myPresents);

        myPlayButton.image.enabled = false;
        myPlayButton.enabled = false;
        myPlayButton.animator.enabled = false;
        myMaintitle.enabled = false;
        myMainTitleSFX.enabled = false;

        myLevelModeButton.enabled = false;
        myLevelModeButton.image.enabled = false;
        myEndlessModeButton.enabled = false;
        myEndlessModeButton.image.enabled = false;
        myInfoButton.enabled = false;
        myInfoButton.image.enabled = false;

        GetBG.Alert();
        yield return new WaitForSeconds(0.2f);
        DisplayLevel02();
    }

    IEnumerator GotoLevel_Three_Directly()
    {
        Destroy(myCalrelio);
        Destroy(myPresents);

        myPlayButton.image.enabled = false;
        myPlayButton.enabled = false;
        myPlayButton.animator.enabled = false;
        myMaintitle.enabled = false;
        myMainTitleSFX.enabled = false;

        myLevelModeButton.enabled = false;
        myLevelModeButton.image.enabled = false;
        myEndlessModeButton.enabled = false;
        myEndlessModeButton.image.enabled = false;
        myInfoButton.enabled = false;
        myInfoButton.image.enabled = false;

        GetBG.Alert();
        yield return new WaitForSeconds(0.2f);
        DisplayLevel03();
    }

    IEnumerator GotoLevel_Four_Directly()
    {
        Destroy(myCalrelio);
        Destroy(myPresents);

        myPlayButton.image.enabled = false;
        myPlayButton.enabled = false;
        myPlayButton.animator.enabled = false;
        myMaintitle.enabled = false;
        myMainTitleSFX.enabled = false;

        myLevelModeButton.enabled = false;
        myLevelModeButton.image.enabled = false;
        myEndlessModeButton.enabled = false;
        myEndlessModeButton.image.enabled = false;
        myInfoButton.enabled = false;
        myInfoButton.image.enabled = false;

        GetBG.Alert();
        yield return new WaitForSeconds(0.2f);
        DisplayLevel04();
    }

    /// <summary>
    /// Opens the level one panel by hiding the level menu, showing the back-to-level button, header
    /// and description, and firing the select trigger on both stage entries. The first stage can
    /// always be clicked. The second stays locked until unlockLevel_1_2 is 1.
    /// </summary>
    public void DisplayLevel01()
    {
        HideLevelMenu();
        backtoLM_button.enabled = true;
        backtoLM_button.image.enabled = true;
        level01_header.enabled = true; 
        level01_header.image.enabled = true;
        Level01_Description.enabled = true;
        level01_01script.DoSelectTrigger();
        level01_01.enabled = true;
        level01_01.image.enabled = true;
        level01_02script.DoSelectTrigger();
        // Image on and button off makes the stage visible but not clickable until the check below
        // unlocks it.
        level01_02.enabled = false;
        level01_02.image.enabled = true;
        if (myLevelStatus.unlockLevel_1_2 == 1)
        {
            level01_02.enabled = true;
            level01_02.image.overrideSprite = level01_02UL;
        }
    }

    /// <summary>
    /// Sends both stage entries their back trigger. It leaves the back-to-level button alone,
    /// because ShowLevelMenu hides that button.
    /// </summary>
    public void HideLevel01()
    {
        level01_header.enabled = false; 
        level01_header.image.enabled = false;
        Level01_Description.enabled = false;
        level01_01script.GoBack();
        level01_01.enabled = false;
        level01_01.image.enabled = false;
        level01_02script.GoBack();
        level01_02.enabled = false;
        level01_02.image.enabled = false;
    }

    /// <summary>
    /// Unlike level one, both stages here start locked, and each has its own flag. unlockLevel_2_1
    /// also gates endless mode.
    /// </summary>
    public void DisplayLevel02()
    {
        HideLevelMenu();
        backtoLM_button.enabled = true;
        backtoLM_button.image.enabled = true;
        level02_header.enabled = true; 
        level02_header.image.enabled = true;
        Level02_Description.enabled = true;
        level02_01script.DoSelectTrigger();
        level02_01.enabled = false;
        level02_01.image.enabled = true;
        level02_02script.DoSelectTrigger();
        level02_02.enabled = false;
        level02_02.image.enabled = true;
        // Example: with unlockLevel_2_1 = 1 and unlockLevel_2_2 = 0, the first stage becomes
        // clickable with level02_01UL, and the second stays visible but not clickable with its
        // default sprite.
        if (myLevelStatus.unlockLevel_2_1 == 1)
        {
            level02_01.enabled = true;
            level02_01.image.overrideSprite = level02_01UL;
        }
        if (myLevelStatus.unlockLevel_2_2 == 1)
        {
            level02_02.enabled = true;
            level02_02.image.overrideSprite = level02_02UL;
        }
    }

    public void HideLevel02()
    {
        level02_header.enabled = false; 
        level02_header.image.enabled = false;
        Level02_Description.enabled = false;
        level02_01script.GoBack();
        level02_01.enabled = false;
        level02_01.image.enabled = false;
        level02_02script.GoBack();
        level02_02.enabled = false;
        level02_02.image.enabled = false;
    }

    /// <summary>
    /// Follows the same pattern as DisplayLevel02, using the unlockLevel_3_1 and unlockLevel_3_2
    /// flags.
    /// </summary>
    public void DisplayLevel03()
    {
        HideLevelMenu();
        backtoLM_button.enabled = true;
        backtoLM_button.image.enabled = true;
        level03_header.enabled = true; 
        level03_header.image.enabled = true;
        Level03_Description.enabled = true;
        level03_01script.DoSelectTrigger();
        level03_01.enabled = false;
        level03_01.image.enabled = true;
        level03_02script.DoSelectTrigger();
        level03_02.enabled = false;
        level03_02.image.enabled = true;
        if (myLevelStatus.unlockLevel_3_1 == 1)
        {
            level03_01.enabled = true;
            level03_01.image.overrideSprite = level03_01UL;
        }
        if (myLevelStatus.unlockLevel_3_2 == 1)
        {
            level03_02.enabled = true;
            level03_02.image.overrideSprite = level03_02UL;
        }
    }

    public void HideLevel03()
    {
        level03_header.enabled = false; 
        level03_header.image.enabled = false;
        Level03_Description.enabled = false;
        level03_01script.GoBack();
        level03_01.enabled = false;
        level03_01.image.enabled = false;
        level03_02script.GoBack();
        level03_02.enabled = false;
        level03_02.image.enabled = false;
    }

    /// <summary>
    /// Follows the same pattern as DisplayLevel02, using the unlockLevel_4_1 and unlockLevel_4_2
    /// flags.
    /// </summary>
    public void DisplayLevel04()
    {
        HideLevelMenu();
        backtoLM_button.enabled = true;
        backtoLM_button.image.enabled = true;
        level04_header.enabled = true; 
        level04_header.image.enabled = true;
        Level04_Description.enabled = true;
        level04_01script.DoSelectTrigger();
        level04_01.enabled = false;
        level04_01.image.enabled = true;
        level04_02script.DoSelectTrigger();
        level04_02.enabled = false;
        level04_02.image.enabled = true;
        if (myLevelStatus.unlockLevel_4_1 == 1)
        {
            level04_01.enabled = true;
            level04_01.image.overrideSprite = level04_01UL;
        }
        if (myLevelStatus.unlockLevel_4_2 == 1)
        {
            level04_02.enabled = true;
            level04_02.image.overrideSprite = level04_02UL;
        }
    }

    public void HideLevel04()
    {
        level04_header.enabled = false; 
        level04_header.image.enabled = false;
        Level04_Description.enabled = false;
        level04_01script.GoBack();
        level04_01.enabled = false;
        level04_01.image.enabled = false;
        level04_02script.GoBack();
        level04_02.enabled = false;
        level04_02.image.enabled = false;
    }

    /// <summary>
    /// The stage buttons call these methods. Each starts a coroutine that slides the background
    /// away, waits 0.6 seconds for the slide, then loads the stage scene by name. Each named scene
    /// must therefore be in the build settings.
    /// </summary>
    public void StartLevelOne_01()
    {
        StartCoroutine("IE_StartLevel01_01");
    }

    IEnumerator IE_StartLevel01_01()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        // This stage uses LoadSceneAsync while the others use LoadScene. Both use single mode by
        // default, which replaces the front-end scene.
        SceneManager.LoadSceneAsync("Level_01_01");
    }

    public void StartLevel01_02()
    {
        StartCoroutine("IE_StartLevel01_02");
    }

    IEnumerator IE_StartLevel01_02()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_01_02");
    }

    public void StartLevel02_01()
    {
        StartCoroutine("IE_StartLevel02_01");
    }

    IEnumerator IE_StartLevel02_01()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_02_01");
    }

    public void StartLevel02_02()
    {
        StartCoroutine("IE_StartLevel02_02");
    }

    IEnumerator IE_StartLevel02_02()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_02_02");
    }

    public void StartLevel03_01()
    {
        StartCoroutine("IE_StartLevel03_01");
    }

    IEnumerator IE_StartLevel03_01()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_03_01");
    }

    public void StartLevel03_02()
    {
        StartCoroutine("IE_StartLevel03_02");
    }

    IEnumerator IE_StartLevel03_02()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_03_02");
    }

    public void StartLevel04_01()
    {
        StartCoroutine("IE_StartLevel04_01");
    }

    IEnumerator IE_StartLevel04_01()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_04_01");
    }

    public void StartLevel04_02()
    {
        StartCoroutine("IE_StartLevel04_02");
    }

    IEnumerator IE_StartLevel04_02()
    {
        GetMainBG.SlideTitle();
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("Level_04_02");
    }

    /// <summary>
    /// Does nothing until unlockLevel_2_1 is 1, the same flag that hides the unlock text.
    /// </summary>
    public void Start_Endless()
    {
        if (myLevelStatus.unlockLevel_2_1 == 1) {
            StartCoroutine("IE_Start_Endless");
        }
    }

    /// <summary>
    /// Selects the endless entry and sends the other two their exit trigger while the background
    /// slides. The wait here is 0.8 seconds, against 0.6 for stages.
    /// </summary>
    IEnumerator IE_Start_Endless()
    {
        GetMainBG.SlideTitle();
        GetMainMenu_endless.DoSelectTrigger();
        GetMainMenu_story.ExitOthers();
        GetMainMenu_info.ExitOthers();
        yield return new WaitForSeconds(0.8f);
        SceneManager.LoadScene("Level_Endless");
    }

    public void ShowInfo()
    {
        StartCoroutine("IE_ShowInfo");
    }

    /// <summary>
    /// Exits all three main entries and swaps in the back-to-main button. After 0.5 seconds it
    /// shows the info card and help image, which IE_BackToMainMenu hides again.
    /// </summary>
    IEnumerator IE_ShowInfo()
    {
        GetMainMenu_endless.ExitOthers();
        GetMainMenu_story.ExitOthers();
        GetMainMenu_info.ExitOthers();
        backtoLM_button.enabled = false;
        backtoLM_button.image.enabled = false;
        backtoMM_button.enabled = true;
        backtoMM_button.image.enabled = true;
        yield return new WaitForSeconds(0.5f);
        myInfoCard.enabled = true;
        myHelp.enabled = true;
    }

}
