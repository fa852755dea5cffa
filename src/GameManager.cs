/*
 * Keeps a single GameManager across scene loads: Awake destroys any later copy, and the survivor
 * carries typePlayGame into GameController.Start.
 */
using UnityEngine;
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public TypePlay typePlayGame;
    void Awake()
    {
        _MakeSingleton();
    }

    void _MakeSingleton()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    void Update()
    {

    }
}
