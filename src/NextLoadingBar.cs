/*
 * Fills a slider over loadingTime seconds and makes one ad call past 5% and another past 40%. When
 * the bar is full, it saves this scene's build index as "levelNext" and loads MainMenu, where
 * LevelSelect.Start reopens the stage panel for codes 2 to 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextLoadingBar : MonoBehaviour
{
    public float loadingTime;
    public Slider loadingBar;
    public Text percent;
    private float time;
    string stage;
    bool ads;
    bool ads_1;
    LevelSelect sel;
    MainMenu main;
    // Use this for initialization
    void Start()
    {

        loadingBar.value = 0;
        time = loadingTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.value <= 1)
        {
            // With loadingTime set to 4, the value rises 0.25 per second, about 0.0042 per frame
            // at 60 fps. The slider clamps at its maximum, so with a maximum of 1 the value lands
            // exactly on 1 and the equality test below can succeed.
            loadingBar.value += 1.0f / loadingTime * Time.deltaTime;            
            if(loadingBar.value>0.05f && !ads)
            {
                ads = true;
                AdsManager.Instance.ShowAdmobNative();
                Debug.Log("Ad");
            }
            if (loadingBar.value > 0.4f && !ads_1)
            {
                ads_1 = true;
                // Random.Range with int arguments excludes the upper bound, so 0 comes up one time
                // in three and the other branch two times in three.
                if(Random.Range(0, 3) == 0)
                {
                    AdsManager.Instance.ShowAppLovinInterstitial();
                }
                else
                {
                    AdsManager.Instance.ShowUnityAds();
                }
               
                Debug.Log("Ad");
            }
            if (loadingBar.value == 1)
            {
                PlayerPrefs.SetInt("levelNext", Application.loadedLevel);

                Application.LoadLevel("MainMenu");
            }

            percent.text = loadingBar.value.ToString("0%");

        }
    }
}
