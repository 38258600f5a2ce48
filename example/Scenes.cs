using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: the build list, and each scene's objects wired as the
/// Inspector holds them. Plain objects: no art, no layout.
/// </summary>
public static class Scenes
{
    public static readonly string[] BuildList = { "MainMenu", "SimpleTown", "Day", "Night", "Rain" };
    public const float LoadingTime = 4;

    // Where the two menu scripts name the same object.
    static readonly Dictionary<string, string> SameObject = new Dictionary<string, string>
    {
        ["Levelpanal"] = "LevelPanal", ["play_panal"] = "PlayPanel", ["Image"] = "Title"
    };
    static readonly string[] Hidden =
    {
        "LevelPanal", "DayPanal", "NightPanal", "RainPanal", "backbutton", "btn_back", "btn_back_stage",
        "loadingscreenbg", "progbar", "sliderText"
    };

    /// <summary>
    /// Hands the build list to the engine and loads the main menu.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes = BuildList;
        Engine.Build = Build;
        Engine.Load(0);
    }

    /// <summary>
    /// The main menu, or a level scene's loading screen that leads back to it.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            BuildMainMenu();
            return;
        }
        var back = new GameObject("Loading").AddComponent<NextLoadingBar>();
        back.loadingTime = LoadingTime;
        back.loadingBar = new GameObject("loadingBar").AddComponent<Slider>();
        back.percent = new GameObject("percent").AddComponent<Text>();
    }

    static void BuildMainMenu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        var main = menu.AddComponent<MainMenu>();
        var select = menu.AddComponent<LevelSelect>();
        select.bar = menu.AddComponent<PlayLoadingBar>();
        select.bar.enabled = false;
        select.bar.loadingTime = LoadingTime;
        select.bar.loadingBar = select.progbar = new GameObject("progbar").AddComponent<Slider>();
        select.sliderText = new GameObject("sliderText").AddComponent<Text>();
        foreach (var script in new MonoBehaviour[] { main, select })
        {
            foreach (var field in script.GetType().GetFields())
            {
                if (field.FieldType == typeof(GameObject))
                {
                    var name = SameObject.GetValueOrDefault(field.Name, field.Name);
                    field.SetValue(script, GameObject.Find(name) ?? new GameObject(name));
                }
            }
        }
        foreach (var name in Hidden)
        {
            GameObject.Find(name).SetActive(false);
        }
    }
}
