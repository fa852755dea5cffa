/*
 * Drives the game from a console. Main registers the scene builders, asks for the Menu scene, then
 * reads one command per line and prints ScreenText after each one that Run accepts. Run turns the
 * first word and the current scene into a key and checks that any matching button is on screen. It
 * then calls the handler a click would reach and lets the engine advance. Settle runs frames until
 * Waiting sees the game needing input, and RunFor runs them for a fixed span of game time.
 * ScreenText and its helpers only read object states and names.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The console start: does the host's part of the engine, turning each typed command into the
/// button click that the scene would send, running frames until the game waits for the human and
/// printing the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Cap for Settle in game seconds, which is 3000 frames at Engine's 0.02 s per frame.
    /// </summary>
    const double MaxWait = 60.0;

    public static void Main()
    {
        Scenes.Register();
        // This only queues the load; the Menu is built at the end of the first frame that Settle
        // runs.
        SceneManager.LoadScene("Menu");
        Settle();
        System.Console.Write(ScreenText());
        string line;
        // Reading stops at end of input, at the word quit, or once Application.Quit has set
        // Engine.quit; a rejected command prints no screen.
        while (!Engine.quit && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Run(line))
            {
                System.Console.Write(ScreenText());
            }
        }
    }

    /// <summary>
    /// Carries out one command and lets the game run until it waits; false when the command is
    /// unknown or names a card that is not in the hand, which changes nothing.
    /// </summary>
    public static bool Run(string line)
    {
        // Runs of spaces count as one separator, so a blank or all-space line gives no words.
        string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return false;
        }
        bool inMenu = Engine.sceneName == "Menu";
        MainMenuController menu = Object.FindObjectOfType<MainMenuController>();
        GameController game = GameController.instance;
        PlayerController player = PlayerController.instance;
        // Any scene other than Menu counts as game, and the same word maps to a different action
        // per scene: sound becomes sound@menu or sound@game.
        string command = words[0] + (inMenu ? "@menu" : "@game");
        // wait is exempt so that the game can still be run forward while MainPlay is not yet
        // built.
        if (!inMenu && (game == null || player == null) && command != "wait@game")
        {
            System.Console.WriteLine("The table is not ready yet: wait.");
            return false;
        }
        GameObject button;
        // Only the game buttons that come and go are listed, so every other command passes this
        // check.
        if (Buttons(player, game).TryGetValue(command, out button) && !button.activeInHierarchy)
        {
            System.Console.WriteLine("That button is not on the screen: " + words[0]);
            return false;
        }
        switch (command)
        {
            case "play@menu": menu._btnPlay(); break;
            case "resume@menu": menu._btnResume(); break;
            case "sound@menu": MusicBackGround.instance._btnSound(); break;
            case "exit@menu": menu._btnExit(); break;
            case "home@menu": menu._btnGotoMenu(); break;
            case "show@menu": menu._showControl(); break;
            // Pick settles on its own, so it returns here instead of falling through to Settle.
            case "pick@game": return Pick(player, words);
            case "sort@game": player.SordCardPosition(); break;
            case "go@game": player.CardPlay(); break;
            case "pass@game": player.PassTurn(); break;
            case "again@game": game.ContinueGame(); break;
            case "menu@game": game.BackToMenu(); break;
            case "finish@game": player.btnFinishQ(); break;
            case "sound@game": game._btnSound(); break;
            case "score@game": game.ShowPanelScore(); break;
            case "hide@game": game.hidePanelScore(); break;
            case "wait@game":
            case "wait@menu":
                double seconds;
                // The number is read with the invariant culture, so wait 1.5 works under any
                // locale and means 75 frames of 0.02 s.
                if (words.Length != 2 || !double.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                {
                    System.Console.WriteLine("Say how long: wait N");
                    return false;
                }
                // There is no Settle after a wait, so the screen shows wherever the span ends,
                // even in the middle of a move.
                RunFor(seconds);
                return true;
            default:
                System.Console.WriteLine("Unknown command here: " + words[0]);
                return false;
        }
        // Every click command ends here, so the screen printed next is the next point where the
        // game waits.
        Settle();
        return true;
    }

    /// <summary>
    /// The game's buttons that show only at times; a hidden button can't be clicked.
    /// </summary>
    static Dictionary<string, GameObject> Buttons(PlayerController player, GameController game)
    {
        // The map stays empty while the table is not up, so then no button blocks a command.
        Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
        if (player != null && game != null)
        {
            buttons["sort@game"] = player.listButon[0];
            buttons["go@game"] = player.listButon[1];
            buttons["pass@game"] = player.listButon[2];
            buttons["finish@game"] = player.btnFinishQuichGO;
            buttons["again@game"] = game.btnPlayAgain;
        }
        return buttons;
    }

    /// <summary>
    /// Clicks the named hand cards in the order given; a bare pick clicks nothing but still settles
    /// and returns true.
    /// </summary>
    static bool Pick(PlayerController player, string[] words)
    {
        List<CardController> cards = new List<CardController>();
        // Every name is resolved before any click, so one unknown name leaves the hand untouched;
        // a name given twice finds the same card and clicks it twice.
        for (int i = 1; i < words.Length; i++)
        {
            CardController card = HandCard(player, words[i]);
            if (card == null)
            {
                System.Console.WriteLine("Not in your hand: " + words[i]);
                return false;
            }
            cards.Add(card);
        }
        foreach (CardController card in cards)
        {
            card.clickSellect();
            // Each click is followed by one frame, so whatever it starts runs before the next card
            // is clicked.
            Engine.Frame();
        }
        Settle();
        return true;
    }

    /// <summary>
    /// Uses an exact, case-sensitive match on the card object's name; the first match in hand order
    /// wins, and null means none.
    /// </summary>
    static CardController HandCard(PlayerController player, string name)
    {
        for (int i = 0; i < player.PanelHand.childCount; i++)
        {
            CardController card = player.PanelHand.GetChild(i).GetComponent<CardController>();
            if (card != null && card.name == name)
            {
                return card;
            }
        }
        return null;
    }

    public static void RunFor(double seconds)
    {
        // A zero or negative span runs no frame, and Application.Quit ends the loop early.
        double end = Engine.time + seconds;
        // The tolerance keeps rounding in frameCount × 0.02 from costing an extra frame when time
        // lands a hair below end.
        while (Engine.time < end - 1e-9 && !Engine.quit)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Runs frames until the play/look, again or finish button shows or the Menu is up, with no
    /// scene load or move under way, or until 60 s of game time have passed.
    /// </summary>
    public static void Settle()
    {
        double end = Engine.time + MaxWait;
        // The first frame carries out any pending scene load at its end, and the second gives the
        // new objects Awake and Start, so Waiting never judges a half-built scene.
        Engine.Frame();
        Engine.Frame();
        // Gives up after MaxWait, so a game that never asks for input cannot hang the console.
        while (!Engine.quit && Engine.time < end && !Waiting())
        {
            Engine.Frame();
        }
    }

    static bool Waiting()
    {
        // While either object exists, a screen fade with its scene change or a tween is still
        // under way, so the game is not waiting yet.
        if (Object.FindObjectOfType<AutoFade>() != null || Object.FindObjectOfType<iTween>() != null)
        {
            return false;
        }
        if (Engine.sceneName == "Menu")
        {
            return true;
        }
        PlayerController player = PlayerController.instance;
        GameController game = GameController.instance;
        // listButon[1] is the play/look button; the sort and pass buttons take no part in this
        // test.
        return player != null && game != null && (player.listButon[1].activeInHierarchy || player.btnFinishQuichGO.activeInHierarchy || game.btnPlayAgain.activeInHierarchy);
    }

    static bool Shows(GameObject go)
    {
        // Objects parked above the screen count as hidden: the score panel is built at y 1000,
        // over the 720 height.
        return go.activeInHierarchy && go.transform.position.y < UnityEngine.Screen.height;
    }

    /// <summary>
    /// What the screen shows, read from the scene's objects.
    /// </summary>
    public static string ScreenText()
    {
        StringBuilder s = new StringBuilder();
        s.AppendLine("=== " + Engine.sceneName + " ===");
        if (Engine.sceneName == "Menu")
        {
            MainMenuController menu = Object.FindObjectOfType<MainMenuController>();
            // play and resume are always listed; exit and the sound icon appear only when Shows
            // finds them on screen.
            List<string> buttons = new List<string> { "play", "resume" };
            if (menu != null && Shows(menu.btnExit))
            {
                buttons.Add("exit");
            }
            if (menu != null && Shows(menu.btnSound) && MusicBackGround.instance != null && MusicBackGround.instance.SoundImage.sprite != null)
            {
                // The sound entry is the icon's sprite name, sound on or sound off.
                buttons.Add(MusicBackGround.instance.SoundImage.sprite.name);
            }
            s.AppendLine("Buttons: " + string.Join(", ", buttons));
            return s.ToString();
        }
        GameController game = GameController.instance;
        PlayerController player = PlayerController.instance;
        if (game == null || player == null)
        {
            // Before MainPlay has its controllers, only the header line is printed.
            return s.ToString();
        }
        // Score 0 belongs to the human, and score i+1 goes with NamePlayer[i], the bot in seat
        // i+1.
        s.AppendLine("Scores: you " + game.lstTxtScore[0].text + " | " + game.NamePlayer[0].text + " " + game.lstTxtScore[1].text
            + " | " + game.NamePlayer[1].text + " " + game.lstTxtScore[2].text + " | " + game.NamePlayer[2].text + " " + game.lstTxtScore[3].text);
        s.AppendLine("Seat 0 (you): " + Marks(player.isPlayingGO, player.isPassGO, player.isEndGameGO, player.textEndgame) + (player.fireWorkGameOVerGO.activeInHierarchy ? " fireworks" : ""));
        for (int i = 0; i < 3; i++)
        {
            AIController bot = game.ListAIController[i];
            s.AppendLine("Seat " + (i + 1) + " (" + game.NamePlayer[i].text + "): " + Marks(bot.isPlayingGO, bot.isPassGO, bot.isEndGameGO, bot.textEndgame));
        }
        s.AppendLine("Table: " + Names(game.PanelFirst, false));
        s.AppendLine("Under: " + Names(game.PanelSecond, false));
        s.AppendLine("Hand: " + Names(player.PanelHand, true));
        List<string> shown = new List<string>();
        if (player.listButon[0].activeInHierarchy)
        {
            shown.Add("sort");
        }
        if (player.listButon[1].activeInHierarchy)
        {
            // The play/look button is listed by its sprite's name, although the command that
            // clicks it is go.
            shown.Add(player.listButon[1].GetComponent<Image>().sprite.name);
        }
        if (player.listButon[2].activeInHierarchy)
        {
            shown.Add("pass");
        }
        if (game.btnPlayAgain.activeInHierarchy)
        {
            shown.Add("again");
        }
        if (player.btnFinishQuichGO.activeInHierarchy)
        {
            shown.Add("finish");
        }
        shown.Add(game.SoundImage.sprite.name);
        if (Shows(game.panelScoreGO))
        {
            shown.Add("score panel");
        }
        s.AppendLine("Buttons: " + string.Join(", ", shown));
        return s.ToString();
    }

    /// <summary>
    /// Joins the active marks with spaces, and gives an empty string when none is active; the end
    /// mark shows its text rather than a fixed word.
    /// </summary>
    static string Marks(GameObject playing, GameObject passed, GameObject end, Text endText)
    {
        List<string> marks = new List<string>();
        if (playing.activeInHierarchy)
        {
            marks.Add("playing");
        }
        if (passed.activeInHierarchy)
        {
            marks.Add("passed");
        }
        if (end.activeInHierarchy)
        {
            marks.Add(endText.text);
        }
        return string.Join(" ", marks);
    }

    /// <summary>
    /// A hand card is raised when its face stands above the card.
    /// </summary>
    public static bool Raised(Transform card)
    {
        // Child 0 is the card's face: with the card at y 100, a face at y 101.5 counts as raised,
        // while one at y 101 does not.
        return card.childCount > 0 && card.GetChild(0).position.y > card.position.y + 1f;
    }

    static string Names(Transform panel, bool markRaised)
    {
        List<string> names = new List<string>();
        for (int i = 0; i < panel.childCount; i++)
        {
            Transform card = panel.GetChild(i);
            // Cards are listed in child order, and raised cards in the hand get a trailing ^.
            names.Add(card.name + (markRaised && Raised(card) ? "^" : ""));
        }
        return string.Join(" ", names);
    }
}
