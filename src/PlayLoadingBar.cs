using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enabled by LevelSelect once a level is picked: fills the bar over loadingTime seconds, then
/// loads the picked mode's scene, index 2, 3 or 4 for stageno 1 (day), 2 (night) or 3 (rain).
/// </summary>
public class PlayLoadingBar : MonoBehaviour
{
    public float loadingTime;
    public Slider loadingBar;
    public int stageno;

    // Update is called once per frame
    void Update()
    {
        loadingBar.value += 1.0f / loadingTime * Time.deltaTime;
        // Slider clamps its value to 1, so the bar ends exactly full.
        if (loadingBar.value == 1)
        {
            Application.LoadLevel(stageno + 1);
        }
    }
}
