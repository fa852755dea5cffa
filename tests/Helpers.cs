using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test: no objects, the clock at 0, a seeded Random and
/// persistentDataPath in a new temporary folder.
/// </summary>
public abstract class EngineTest
{
    protected readonly string dataPath;

    protected EngineTest()
    {
        Engine.Reset();
        dataPath = Path.Combine(Path.GetTempPath(), "cardgame-tests-" + System.Guid.NewGuid().ToString("N"));
        System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Random.InitState(1);
        Scenes.Register();
    }

    /// <summary>
    /// InitializeCard and CheckController started as the game starts them.
    /// </summary>
    protected static void StartRules()
    {
        new GameObject("InitializeCard").AddComponent<InitializeCard>();
        new GameObject("CheckController").AddComponent<CheckController>();
        Engine.Frame();
    }

    protected static List<OfflineBaseCard> Cards(string names)
    {
        List<OfflineBaseCard> deck = InitializeCard.instance.InitializeOfflineCard();
        List<OfflineBaseCard> cards = new List<OfflineBaseCard>();
        foreach (string name in names.Split(' '))
        {
            cards.Add(deck.Find(c => c.Name == name));
        }
        return cards;
    }

    protected static string Names(List<OfflineBaseCard> cards)
    {
        return cards == null ? null : string.Join(" ", cards.ConvertAll(c => c.Name));
    }

    protected static void Menu(int seed)
    {
        Random.InitState(seed);
        SceneManager.LoadScene("Menu");
        Program.Settle();
    }

    /// <summary>
    /// From the Menu into a new game, run until the human's first turn.
    /// </summary>
    protected static void NewGame(int seed)
    {
        Menu(seed);
        Assert.True(Program.Run("play"));
    }

    protected static GameController Game
    {
        get { return GameController.instance; }
    }

    protected static PlayerController Human
    {
        get { return PlayerController.instance; }
    }

    protected static List<string> Hand()
    {
        List<string> names = new List<string>();
        for (int i = 0; i < Human.PanelHand.childCount; i++)
        {
            names.Add(Human.PanelHand.GetChild(i).name);
        }
        return names;
    }

    protected static List<string> Panel(Transform panel)
    {
        List<string> names = new List<string>();
        for (int i = 0; i < panel.childCount; i++)
        {
            names.Add(panel.GetChild(i).name);
        }
        return names;
    }

    protected static bool Raised(string card)
    {
        for (int i = 0; i < Human.PanelHand.childCount; i++)
        {
            Transform t = Human.PanelHand.GetChild(i);
            if (t.name == card)
            {
                return Program.Raised(t);
            }
        }
        return false;
    }

    protected static string Played(IndexPlayed turn)
    {
        return string.Join(" ", turn.ListCard.ConvertAll(c => c.Name));
    }

    /// <summary>
    /// Leaves the human one card, 3s, on its free lead and plays it, so the human finishes first.
    /// </summary>
    protected static void HumanFinishesFirst()
    {
        NewGame(3);
        Human._listCard.RemoveAll(c => c.Name != "3s");
        for (int i = Human.PanelHand.childCount - 1; i >= 0; i--)
        {
            if (Human.PanelHand.GetChild(i).name != "3s")
            {
                Object.DestroyImmediate(Human.PanelHand.GetChild(i).gameObject);
            }
        }
        Assert.True(Program.Run("pick 3s"));
        Assert.True(Program.Run("go"));
    }

    /// <summary>
    /// The human plays the first single that the play button accepts, or passes, until the round
    /// ends; the bots play as they do.
    /// </summary>
    protected static void PlayRoundToEnd()
    {
        for (int step = 0; step < 300 && !Game.btnPlayAgain.activeSelf; step++)
        {
            if (!Human.listButon[1].activeSelf)
            {
                Program.RunFor(5);
                continue;
            }
            bool played = false;
            foreach (string card in Hand())
            {
                Program.Run("pick " + card);
                if (Human.listButon[1].GetComponent<UnityEngine.UI.Image>().sprite == Human.btnPlay)
                {
                    Program.Run("go");
                    played = true;
                    break;
                }
                foreach (string raised in Hand().FindAll(Raised))
                {
                    Program.Run("pick " + raised);
                }
            }
            if (!played)
            {
                Program.Run(Human.listButon[2].activeSelf ? "pass" : "wait 5");
            }
        }
        Assert.True(Game.btnPlayAgain.activeSelf);
    }
}
