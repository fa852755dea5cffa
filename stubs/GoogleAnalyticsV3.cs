// Stand-in for the Google Analytics plug-in: nothing is sent; LogScreen prints the screen's name.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("[analytics] screen " + title);
    }
}
