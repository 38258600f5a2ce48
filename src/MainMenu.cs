/*
 * Runs the main menu. Start restores the saved mute state from "SoundValue" and finds the play
 * panel and title by name. When "BackFromGame" is 1, it calls Play to go straight to the level
 * panel and clears that flag. Play and BacktoMainMenu swap the level panel with the menu panels.
 * The sound buttons mute or unmute the AudioListener and save the choice, and the remaining
 * buttons open web pages, load a scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	
	public GameObject play_panal;
    public GameObject SoundOff, SoundOn;
    private AudioSource Music;
    public int j;
    public int i;

    private GameObject Star1, Star2, Star3;
    public GameObject Image;
    public GameObject moreGames;
    public int Check;
	private bool exit,Map,Back;
	public float TimeLeft;
	private bool LevelMap,Me,Help;
	int CompleteValue;
	int ali;
	int SoundValue;
	string Record,Binary;
	public GameObject LevelPanal,MenuImage,backbutton;


	// Use this for initialization
	void Start () 
	{

        // source must be fetched first because Play, which Start may call below, plays it.
        source = GetComponent<AudioSource>();
       
        SoundOn.SetActive(false);
		
		ali = PlayerPrefs.GetInt("Ali");
        // The default of 1 means sound is on when nothing has been saved. The int becomes the
        // listener volume, so 1 is full volume and 0 is silent.
        SoundValue = PlayerPrefs.GetInt("SoundValue", 1);
        // A saved 0 means the player muted the sound: keep it muted and show the unmute button.
        AudioListener.volume = SoundValue;
        if (SoundValue == 0)
        {
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
        }

		// These Find calls replace any Inspector values. GameObject.Find returns only active
		// objects, so "PlayPanel" and "Title" must be active when the scene starts, or these
		// fields become null.
		play_panal=GameObject.Find("PlayPanel");
		Image =GameObject.Find("Title");

        play_panal.SetActive(true);

        Check = PlayerPrefs.GetInt("BackFromGame");
		// Play hides play_panal again, right after the line above showed it, so the level panel is
		// what the player sees.
		if(Check==1)
		{
			this.Play();
			LevelMap=true;
			PlayerPrefs.SetInt("BackFromGame",0);
		}	
        Time.timeScale = 1;
        exit= false;
        Map = false;
        i = 0;
       // A saved "Just" of 1 hides the title image; OnBack resets it to 0.
       j= PlayerPrefs.GetInt("Just");
        if (j==1)
        {
           Image.SetActive(false);
        }
	}
	
	void Update () 
	{

	}

	public void Play()
	{
		LevelMap=true;
		exit=true;
		Map=true;       
         source.enabled = true;
        source.Play();

        Back =true;
        LevelPanal.SetActive(true);
        MenuImage.SetActive(false);
        play_panal.SetActive(false);
        backbutton.SetActive(true);

    }
    public void BacktoMainMenu()
    {
        source.enabled = true;
        source.Play();

        LevelPanal.SetActive(false);
        MenuImage.SetActive(true);
        play_panal.SetActive(true);
        backbutton.SetActive(false);

    }
    public void FaceBookButton()
    {
        source.enabled = true;
        source.Play();
        Application.OpenURL("https://www.facebook.com/examplegamestudio/");
    }

	

	public void OnHelp()
	{
		
			Help=true;

	}

	/// <summary>
	/// The click sound is started before the volume drops to 0, so it may be cut off. "SoundValue"
	/// is saved here and applied again in Start.
	/// </summary>
	public void OnSoundOff()
	{
        source.enabled = true;
        source.Play();
        SoundOff.SetActive (false);
		SoundOn.SetActive (true);
        PlayerPrefs.SetInt("SoundValue", 0);
        AudioListener.volume=0;

    }
	
	public void OnSoundOn()
	{
        source.enabled = true;
        source.Play();
        SoundOff.SetActive (true);
		SoundOn.SetActive (false);
        PlayerPrefs.SetInt("SoundValue", 1);
        // Saving 1 makes Start restore full volume on the next load.
        AudioListener.volume=1;

    }
	 
	public void LevelPlay()
	{
		
		// The scene is loaded by name, so "SimpleTown" must be in the build's scene list.
		Application.LoadLevel ("SimpleTown");
	}
	
	public void OnYes()
	{
        
        Application.Quit ();
	}
	
	public void OnNo()
	{
		play_panal.SetActive(false);
		Image.SetActive (true);
        
    }
    public void DayPanel()
    {
        
        LevelPanal.SetActive(false);

    }
  
    public void Shop()
    {
        source.enabled = true;
        source.Play();
        play_panal.SetActive(false);
    }

    public void BacktoMenu()
    {
        source.enabled = true;
        source.Play();
        play_panal.SetActive(true);
    }

    
    public void OnBack()
	{
        source.enabled = true;
        source.Play();
        Image.SetActive(true);
        // Clearing "Just" makes the next Start leave the title image shown.
        PlayerPrefs.SetInt("Just",0);
		Map=false;
		exit=false;
		LevelMap=false;
		Back=false;
        
        
    }

    public void MoreGames()
    {
        source.enabled = true;
        source.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");

    }

    
    public void RateUs()
    {
        // The page opens before the click sound plays, unlike the other link buttons.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citydriver");
        source.enabled = true;
        source.Play();

    }
    private AudioSource source;
}
