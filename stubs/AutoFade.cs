// Stand-in for the AutoFade screen-fade script: nothing is drawn; LoadLevel loads the scene once
// the fade-out time has passed.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        GameObject fader = new GameObject("AutoFade");
        DontDestroyOnLoad(fader);
        fader.AddComponent<AutoFade>().StartCoroutine(Fade(fader, level, fadeOutTime, fadeInTime));
    }

    static IEnumerator Fade(GameObject fader, string level, float fadeOutTime, float fadeInTime)
    {
        yield return new WaitForSeconds(fadeOutTime);
        SceneManager.LoadScene(level);
        yield return new WaitForSeconds(fadeInTime);
        Destroy(fader);
    }
}
