/*
 * Registers a builder for each scene name and, when the engine calls one, creates that scene's
 * objects with their positions, active states and the references the scripts read. Every
 * GameObject comes from Make, and Common adds the camera, analytics, game manager and music
 * objects to both scenes. Positions assume a 1280 by 720 screen, so Program's Shows treats
 * anything at y 720 or above as hidden. Objects built inactive, such as the bots, the player
 * object and the card templates, get no Awake or Start until something activates them.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and MainPlay scenes in code, as the engine would load them, with every field
/// that the scripts read. Art and sound are blank placeholders that carry only their names.
/// </summary>
public static class Scenes
{
    public static readonly Sprite SoundOn = new Sprite("sound on"), SoundOff = new Sprite("sound off");

    public static void Register()
    {
        SceneManager.builders["Menu"] = BuildMenu;
        SceneManager.builders["MainPlay"] = BuildMainPlay;
    }

    /// <summary>
    /// Active state and world position are set before parenting; with a null parent the object
    /// stays at the scene root, where a scene load destroys it.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.position = new Vector3(x, y, 0f);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        return go;
    }

    static T Add<T>(string name, Transform parent, float x = 0f, float y = 0f, bool active = true) where T : Component, new()
    {
        return Make(name, parent, x, y, active).AddComponent<T>();
    }

    /// <summary>
    /// The objects that both scenes start with; the sound icon is the scene's own.
    /// </summary>
    static void Common(Image soundIcon)
    {
        Add<Camera>("Main Camera", null, 640f, 360f);
        Add<GoogleAnalyticsV3>("GAv3", null);
        Add<GameManager>("GameManager", null);
        MusicBackGround music = Add<MusicBackGround>("MusicBackGround", null);
        music.SoundImage = soundIcon;
        music._SoundOn = SoundOn;
        music._SoundOff = SoundOff;
        // GetFields without flags returns only public fields, and each public AudioClip field gets
        // a blank clip named after the field without its leading underscores, so a field _Tap
        // would get a clip named Tap.
        foreach (FieldInfo field in typeof(MusicBackGround).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(music, new AudioClip(field.Name.TrimStart('_')));
            }
        }
    }

    public static void BuildMenu()
    {
        Transform canvas = Make("Canvas", null, 640f, 360f).transform;
        MainMenuController menu = Add<MainMenuController>("MainMenuController", null);
        // Both menu buttons sit below y 720, so the Menu screen lists them.
        menu.btnExit = Make("btnExit", canvas, 1200f, 650f);
        menu.btnSound = Make("btnSound", canvas, 1100f, 650f);
        // The sound button's own Image becomes the music object's icon, and its sprite is what the
        // Menu screen reports.
        Common(menu.btnSound.AddComponent<Image>());
    }

    public static void BuildMainPlay()
    {
        Transform canvas = Make("Canvas", null, 640f, 360f).transform;
        // In MainPlay the icon is a separate object that the music object and GameController both
        // point at.
        Image soundIcon = Add<Image>("btnSound", canvas, 1200f, 680f);
        Common(soundIcon);
        Add<InitializeCard>("InitializeCard", null);
        Add<CheckController>("CheckController", null);

        // The root is inactive, so the card templates under it never get Awake or Start
        // themselves.
        Transform prefabs = Make("Prefabs", null, 0f, 0f, false).transform;
        GameObject baseCard = Make("BaseCard", prefabs, 0f, 0f);
        // Face is created before Shade so that it is child 0, the child Program.Raised reads as
        // the card's face.
        Image face = Add<Image>("Face", baseCard.transform);
        Make("Shade", baseCard.transform, 0f, 0f, false);
        baseCard.AddComponent<CardController>();
        baseCard.AddComponent<Draggable>();
        CardImage cardImage = baseCard.AddComponent<CardImage>();
        cardImage.ImageCard = face;
        cardImage.canvasGroup = baseCard.AddComponent<CanvasGroup>();
        baseCard.AddComponent<CardScale>();
        GameObject botCard = Make("BotCard", prefabs, 0f, 0f);
        botCard.AddComponent<Image>();

        GameController game = Add<GameController>("GameController", null);
        game.BaseCard = baseCard;
        game.PanelFirst = Make("PanelFirst", canvas, 640f, 380f).transform;
        game.PanelSecond = Make("PanelSecond", canvas, 640f, 440f).transform;
        game.tranformPath = new Transform[5];
        // The rows are center, bottom, right, top and left; row 1 is the human's spot and rows 2
        // to 4 are the three bot seats.
        float[,] seats = { { 640f, 360f }, { 640f, 100f }, { 1180f, 360f }, { 640f, 650f }, { 100f, 360f } };
        for (int i = 0; i < 5; i++)
        {
            game.tranformPath[i] = Make("Path" + i, canvas, seats[i, 0], seats[i, 1]).transform;
        }
        game.listBotPosition = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Transform seat = Make("BotPosition" + (i + 1), canvas, seats[i + 2, 0], seats[i + 2, 1]).transform;
            game.listBotPosition[i] = seat;
            // Each bot starts inactive at its seat, with hidden status markers and three card
            // images under bgCard.
            AIController bot = Add<AIController>("Bot", seat, seats[i + 2, 0], seats[i + 2, 1], false);
            bot.isPlayingGO = Make("isPlaying", bot.transform, 0f, 0f, false);
            bot.isPassGO = Make("isPass", bot.transform, 0f, 0f, false);
            bot.isEndGameGO = Make("isEndGame", bot.transform, 0f, 0f, false);
            bot.textEndgame = bot.isEndGameGO.AddComponent<Text>();
            bot.bgCardGO = Make("bgCard", bot.transform, 0f, 0f);
            bot.ListImageCardShow = new GameObject[3];
            for (int j = 0; j < 3; j++)
            {
                bot.ListImageCardShow[j] = Make("ImageCard" + j, bot.bgCardGO.transform, 0f, 0f);
            }
        }
        // Sprite i has rank i / 4 and suit i % 4, the same order as a card's Index: i = 5 gives
        // rank 1 and suit 1.
        game.ListImageCard = new Sprite[52];
        for (int i = 0; i < 52; i++)
        {
            game.ListImageCard[i] = new Sprite(InitializeCard.RANK_SYMBOLS[i / 4] + InitializeCard.SUIT_SYMBOLS[i % 4]);
        }
        game.btnPlayAgain = Make("btnPlayAgain", canvas, 640f, 300f, false);
        game.SoundImage = soundIcon;
        game._SoundOn = SoundOn;
        game._SoundOff = SoundOff;
        // Built at y 1000, above the screen, so Shows reports the score panel hidden until it
        // moves down.
        game.panelScoreGO = Make("PanelScore", canvas, 640f, 1000f);
        game.lstTxtScore = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            // There are four score texts, with slot 0 for the human, but only three names, one per
            // bot.
            game.lstTxtScore[i] = Add<Text>("Score" + i, game.panelScoreGO.transform);
        }
        game.NamePlayer = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            game.NamePlayer[i] = Add<Text>("Name" + (i + 1), game.panelScoreGO.transform);
        }

        // The player object starts inactive; under it, the sort button, the hand panel and the bot
        // paths are built active, and every other child is built hidden.
        GameObject posPlayer = Make("Player", canvas, 640f, 100f, false);
        game.posPlayer = posPlayer.transform;
        PlayerController player = posPlayer.AddComponent<PlayerController>();
        game._playerControl = player;
        player.BaseCard = baseCard;
        player.BotCard = botCard;
        player.listButon = new GameObject[3];
        player.listButon[0] = Make("btnSort", posPlayer.transform, 1150f, 60f);
        player.listButon[1] = Make("btnPlay", posPlayer.transform, 1050f, 160f, false);
        // ScreenText reads this Image's sprite name to label the button.
        player.listButon[1].AddComponent<Image>();
        player.listButon[2] = Make("btnPass", posPlayer.transform, 1150f, 160f, false);
        player.btnPlay = new Sprite("play");
        player.btnLook = new Sprite("look");
        player.PanelHand = Make("PanelHand", posPlayer.transform, 640f, 100f).transform;
        player.PanelHand.gameObject.AddComponent<HorizontalLayoutGroup>();
        player.botPath = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Each bot path sits at the matching bot seat.
            player.botPath[i] = Make("BotPath" + (i + 1), posPlayer.transform, seats[i + 2, 0], seats[i + 2, 1]).transform;
        }
        player.isPassGO = Make("isPass", posPlayer.transform, 0f, 0f, false);
        player.isEndGameGO = Make("isEndGame", posPlayer.transform, 0f, 0f, false);
        player.textEndgame = player.isEndGameGO.AddComponent<Text>();
        player.isPlayingGO = Make("isPlaying", posPlayer.transform, 0f, 0f, false);
        player.btnFinishQuichGO = Make("btnFinishQuick", posPlayer.transform, 1050f, 60f, false);
        player.fireWorkGameOVerGO = Make("FireWork", posPlayer.transform, 640f, 360f, false);
        player.ImageCardGO = Make("Deck", posPlayer.transform, 640f, 360f, false);
    }
}
