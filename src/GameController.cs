/*
 * Runs one offline card table for four seats: the human at seat 0 and three bots driven by
 * AIController components. Start reads GameManager.instance.typePlayGame and either deals a new
 * game, resumes a saved table, or redeals while keeping the saved scores and names. Each path
 * fills InitializeCard.instance and then binds hands to controllers through _InsPlayer. During
 * play, PlayCard and PassTurnPlay move IndexPlayerGame on and push timeNext later, while TurnNext
 * logs each action and clears the table after three passes in a row. SaveGame writes the table so
 * that ResumeGame or StartContinue can rebuild it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start only while null. A controller destroyed by an earlier scene load compares
    /// equal to null under Unity's object equality, so the controller in a reloaded scene takes
    /// over.
    /// </summary>
    public static GameController instance;
    /// <summary>
    /// PanelFirst holds the cards of the latest play, and PanelSecond holds the play before it,
    /// which PlayCard moves there. NewTurn empties both.
    /// </summary>
    public Transform PanelFirst, PanelSecond;
    public GameObject BaseCard, PrefabBot;
    /// <summary>
    /// Element k drives seat k + 1, because seat 0 is the human. _InsPlayer fills it.
    /// </summary>
    public AIController[] ListAIController;
    /// <summary>
    /// Snapshot that SaveGame writes and that ResumeGame and StartContinue read back.
    /// </summary>
    public Room roomData = new Room();
    public Transform[] listBotPosition;
    public PlayerController _playerControl;
    /// <summary>
    /// Actions of the current round, in order. NewTurn replaces it with an empty list.
    /// </summary>
    public List<IndexPlayed> listPlayInTurn = new List<IndexPlayed>();
    public Transform posPlayer;
    /// <summary>
    /// IndexPlayerGame is the seat due to act, from 0 to 3, and moves on modulo 4. IndexPlayedLast
    /// is only restored from the save here.
    /// </summary>
    public int IndexPlayerGame, IndexPlayedLast;
    /// <summary>
    /// timeNext is a Time.time deadline, pushed later in multiples of timeRate: 2 after a play, 1
    /// after a pass and 0.01 for an empty-handed seat.
    /// </summary>
    public float startTime, timeNext, timeRate;
    /// <summary>
    /// Indexed by seat + 1, so seat 0 spawns its played cards at element 1.
    /// </summary>
    public Transform[] tranformPath;
    public Sprite[] ListImageCard;
    public GameObject btnPlayAgain;
    /// <summary>
    /// Order is the human, then bots 0 to 2. NamePlayer only lists the three bots.
    /// </summary>
    public Text[] lstTxtScore;
    public Sprite _SoundOn, _SoundOff;
    public Image SoundImage;
    public GameObject[] listImageGO;
    public GameObject panelScoreGO;
    /// <summary>
    /// Guards the score panel so that its slide offset is applied once per show or hide.
    /// </summary>
    public bool isShowPanelScore;
    /// <summary>
    /// Latches the first game-over frame so that the end-of-game coroutines start only once.
    /// </summary>
    private bool checkShowPanelWin;
    public Text[] NamePlayer;
    public string[] stringname;
    void Start()
    {
        FindObjectOfType<GoogleAnalyticsV3>().LogScreen("play game");

        // StartGame reads three consecutive entries from a random start between 0 and 14.
        stringname = new string[]
        {
            "Adam Kent","Châu Tinh Trì","Alen Walker","Arnold Rothstein"," Frank “Lefty”"
            ,"Edward Thorp","Kerry Packer","Archie Karas","Doyle Brunson","Stu Ungar"
            ,"Voulgaris","Tony Bloom","Tony Stack","Phil Ivey","Ngôn Phi","Thành Long"
            ,"Dương Quá","Bá Kiến","Lão Hạc"
        };
        if (instance == null)
        {
            instance = this;
        }
        // Both lists are replaced before any setup path appends its five entries, so lists left by
        // an earlier scene do not accumulate.
        InitializeCard.instance.StringWin = new List<string>();
        InitializeCard.instance.PlayerWinRank = new List<int>();
        // Resume falls back to StartGame when the save is missing or fails to load. Continue does
        // nothing without the save file.
        if (GameManager.instance.typePlayGame == TypePlay.Resume)
        {
            ResumeGame();
        }
        else if (GameManager.instance.typePlayGame == TypePlay.NewGame)
        {
            StartGame();
        }
        else if (GameManager.instance.typePlayGame == TypePlay.Continue)
        {
            StartContinue();
        }

        if(MusicBackGround.instance._isSound)
        {
            SoundImage.sprite = _SoundOn;
        }
        else
        {
            SoundImage.sprite = _SoundOff;
        }
        // The score panel is shown when the scene starts and slides back after five seconds.
        StartCoroutine(_ShowPanelScore());
    }

    /// <summary>
    /// Started by TurnNext right after NewTurn. All four statuses keep their values for 0.5 s and
    /// are then reset to None.
    /// </summary>
    private IEnumerator waitNewTurn()
    {
        yield return new WaitForSeconds(0.5f);
        _playerControl.isPlayed = StatusPlayer.None;
        ListAIController[0].isPlayed = StatusPlayer.None;
        ListAIController[1].isPlayed = StatusPlayer.None;
        ListAIController[2].isPlayed = StatusPlayer.None;
    }
    
    /// <summary>
    /// On the first frame with isGameOver set, checkShowPanelWin latches and starts Playagain and
    /// the score panel. Score and name texts are rewritten every frame, which needs three bots in
    /// ListAIController.
    /// </summary>
    void Update()
    {
        CheckGameOver();
        if (InitializeCard.instance.isGameOver && !checkShowPanelWin)
        {
            checkShowPanelWin = true;

            StartCoroutine(Playagain());
            StartCoroutine(_ShowPanelScore());
        }
        lstTxtScore[0].text = _playerControl.score.ToString();
        lstTxtScore[1].text = ListAIController[0].score.ToString();
        lstTxtScore[2].text = ListAIController[1].score.ToString();
        lstTxtScore[3].text = ListAIController[2].score.ToString();
        NamePlayer[0].text = ListAIController[0].nameBoss;
        NamePlayer[1].text = ListAIController[1].nameBoss;
        NamePlayer[2].text = ListAIController[2].nameBoss;

    }

    /// <summary>
    /// Waits three seconds so the final table stays visible, then clears both panels and shows the
    /// play-again button.
    /// </summary>
    private IEnumerator Playagain()
    {
        yield return new WaitForSeconds(3);

        DeleteCardPanelFirst();
        DeleteCardPanelSecond();
        btnPlayAgain.SetActive(true);
    }
    /// <summary>
    /// The game ends when exactly three players have empty hands. For example, hand sizes 0, 0, 5,
    /// 0 give i = 3, which sets isGameOver.
    /// </summary>
    public void CheckGameOver()
    {
        int i = 0;
        for (int x = 0; x < InitializeCard.instance._listPlayer.Count; x++)
        {
            if (InitializeCard.instance._listPlayer[x].ListCardInHand.Count == 0)
            {
                i++;
            }
        }
        if (i == 3)
        {
            InitializeCard.instance.isGameOver = true;
        }
    }
    /// <summary>
    /// The stored ListCard is the caller's list itself, not a copy, so later changes to that list
    /// show in the record. After the append, a round ending in three passes clears the table and
    /// the log.
    /// </summary>
    public void TurnNext(int index, int indexPlayer, List<OfflineBaseCard> listCard, bool isPlay, int indexPlayLast, int countChat)
    {
        IndexPlayed item = new IndexPlayed();
        item.Index = index;
        item.IDPlayer = indexPlayer;
        item.ListCard = new List<OfflineBaseCard>();
        item.ListCard = listCard;
        item.IsPlay = isPlay;
        item.IndexPlayedLast = indexPlayLast;
        item.CountChat = countChat;
        listPlayInTurn.Add(item);

        if (CheckNewTurn())
        {
            NewTurn();
            StartCoroutine(waitNewTurn());


        }
    }
    public void NewTurn()
    {
        DeleteCardPanelSecond();
        DeleteCardPanelFirst();
        listPlayInTurn = new List<IndexPlayed>();
    }
    /// <summary>
    /// True when the log has at least four entries and the last three are passes. Play, pass, pass,
    /// pass gives true. Three passes alone give false, because the count is only 3.
    /// </summary>
    public bool CheckNewTurn()
    {
        if (listPlayInTurn.Count >= 4)
        {
            if (listPlayInTurn[listPlayInTurn.Count - 1].IsPlay == false && listPlayInTurn[listPlayInTurn.Count - 2].IsPlay == false && listPlayInTurn[listPlayInTurn.Count - 3].IsPlay == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Moves to the next seat, wrapping 3 back to 0.
    /// </summary>
    public void TurnHuongXai()
    {
        IndexPlayerGame = (IndexPlayerGame + 1) % 4;
    }
    /// <summary>
    /// StartCoroutine runs the body up to the yield at once. The controllers are therefore bound
    /// before the caller's next line, which StartGame relies on when it sets nameBoss right after.
    /// </summary>
    private IEnumerator _InsPlayer()
    {
        posPlayer.gameObject.SetActive(true);
        _playerControl._listCard = InitializeCard.instance._RoomPlay.listPlayer[0].ListCardInHand;
        _playerControl._IndexPlayer = 0;
        _playerControl.score = 0;
        _playerControl.isPlayAble = false;
        // Sized to the player count, but the loop fills only indices 0 to Count − 2, one for each
        // bot seat.
        ListAIController = new AIController[InitializeCard.instance._listPlayer.Count];
        for (int i = 1; i < InitializeCard.instance._listPlayer.Count; i++)
        {
            // Each bot object is the first child of its position transform and is activated here.
            GameObject prefabBot = listBotPosition[i - 1].GetChild(0).gameObject;
            prefabBot.SetActive(true);
            ListAIController[i - 1] = prefabBot.GetComponent<AIController>();

            ListAIController[i - 1]._listCard = InitializeCard.instance._listPlayer[i].ListCardInHand;
            ListAIController[i - 1]._IndexPlayer = i;
            ListAIController[i - 1].score = 0;
            ListAIController[i - 1].isPlayAble = false;
            // Defense and attack levels equal the bot's array index, which gives 0, 1 and 2 for
            // three bots.
            AIControl aIControl = new AIControl();
            aIControl.ID = i - 1;
            aIControl.LevelDefense = i - 1;
            aIControl.LevelAttack = i - 1;
            // The integer Random.Range excludes its maximum. 0 gives Normal, 1 Attack and 2
            // Defense, each about a third of the time.
            int numType = Random.Range(0, 3);
            if (numType == 1)
            {
                aIControl.LevelBot = TypeBot.Attack;
            }
            else if (numType == 2)
            {
                aIControl.LevelBot = TypeBot.Defense;
            }
            else
            {
                aIControl.LevelBot = TypeBot.Normal;
            }
            ListAIController[i - 1]._aiControl = aIControl;
        }
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// The list is sorted first. An empty list then changes nothing, and the turn does not advance.
    /// Otherwise the old pile is destroyed, the current pile slides into PanelSecond, the new cards
    /// fly from the seat's path point into PanelFirst, and the deadline and the turn move on.
    /// </summary>
    public void PlayCard(List<OfflineBaseCard> lst, int index)
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._chiabai);
        int count = 0;
        InitializeCard.instance.SortCard(lst);
        if (lst.Count != 0)
        {
            count = lst.Count;
            DeleteCardPanelSecond();
            int k = 0;
            int count2 = PanelFirst.childCount;
            // Each pass reparents child 0 to PanelSecond, so PanelFirst shrinks by one until it is
            // empty. k counts the moved cards for layout.
            while (PanelFirst.childCount != 0)
            {
                PanelFirst.GetChild(0).GetChild(1).gameObject.SetActive(true);
                // Spacing is 88.75 units at a screen width of 1280 px, scaled by Screen.width /
                // 1280 and centred on the panel. For example, three cards at 1280 px sit at
                // offsets −88.75, 0 and +88.75.
                iTween.MoveTo(PanelFirst.GetChild(0).gameObject, iTween.Hash(
                   "position", new Vector3(PanelSecond.transform.position.x + k * 88.75f * (Screen.width / 1280f) - (count2 - 1) * 88.75f * (Screen.width / 1280f) / 2, PanelSecond.transform.position.y, PanelSecond.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint));
                PanelFirst.GetChild(0).SetParent(PanelSecond);
                k++;
            }
            for (int i = 0; i < lst.Count; i++)
            {
                // Seat index maps to tranformPath[index + 1], so seat 2 spawns at element 3.
                var process = Instantiate(BaseCard, tranformPath[index + 1].position, Quaternion.identity);
                process.transform.SetParent(PanelFirst.transform);
                iTween.MoveTo(process, iTween.Hash(
                    "position", new Vector3(PanelFirst.transform.position.x + i * 88.75f * (Screen.width / 1280f) - (count - 1) * 88.75f * (Screen.width / 1280f) / 2, PanelFirst.transform.position.y, PanelFirst.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
                process.name = lst[i].Name;
                process.GetComponent<CardController>()._OfflineCard = lst[i];
                process.GetComponent<Draggable>().ableMove = Draggable.AbleMove.disable;
                // The CardController is removed right after it receives the card data. The
                // Draggable stays, set to disable.
                DestroyImmediate(process.GetComponent<CardController>());
            }
            // After a play, the next seat gets a deadline 2 × timeRate later.
            timeNext += 2 * timeRate;
            IndexPlayerGame = (IndexPlayerGame + 1) % 4;
        }
    }
    /// <summary>
    /// Seat 0's hand is read from _playerControl, and bot seats from
    /// ListAIController[IndexPlayerGame − 1]. An empty-handed seat adds only 0.01 × timeRate, so
    /// its turn passes almost at once. Any other seat adds 1 × timeRate.
    /// </summary>
    public void PassTurnPlay()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._boluot);
        if (IndexPlayerGame == 0)
        {
            if (_playerControl._listCard.Count == 0)
            {
                timeNext += 0.01f * timeRate;
            }
            else
            {
                timeNext += 1 * timeRate;
            }
        }
        else
        {
            if (ListAIController[IndexPlayerGame - 1]._listCard.Count == 0)
            {
                timeNext += 0.01f * timeRate;
            }
            else
            {
                timeNext += 1 * timeRate;
            }
        }
        IndexPlayerGame = (IndexPlayerGame + 1) % 4;
    }
    IEnumerator WaitForSeconds(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }
    /// <summary>
    /// Destroy removes objects at the end of the frame, so the children stay counted until then.
    /// Walking down from the last index reaches each one.
    /// </summary>
    public void DeleteCardPanelSecond()
    {
        if (PanelSecond.childCount != 0)
        {
            for (int i = PanelSecond.childCount - 1; i >= 0; i--)
            {
                Destroy(PanelSecond.GetChild(i).gameObject);
            }
        }
    }
    public void DeleteCardPanelFirst()
    {
        if (PanelFirst.childCount != 0)
        {
            for (int i = PanelFirst.childCount - 1; i >= 0; i--)
            {
                Destroy(PanelFirst.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Builds the room through InitializeRoom and sets the first deadline 5 s from now. It then
    /// binds the controllers, names the bots and takes the first seat from CheckThreeS.
    /// </summary>
    public void StartGame()
    {
        InitializeCard.instance._RoomPlay = InitializeCard.instance.InitializeRoom();
        startTime = Time.time;
        timeRate = 1;
        timeNext = startTime + 5;
        StartCoroutine(_InsPlayer());
        // rd runs from 0 to 14, so rd + 2 is at most 16, inside the 19 names. For example, rd = 14
        // picks entries 14, 15 and 16.
        int rd = Random.Range(0, 15);
        ListAIController[0].nameBoss = stringname[rd];
        ListAIController[1].nameBoss = stringname[rd + 1];
        ListAIController[2].nameBoss = stringname[rd + 2];
        IndexPlayerGame = CheckController.instance.CheckThreeS(InitializeCard.instance._listPlayer);
        // Writes a log line for each player whose hand CheckToiTrang accepts, and does nothing
        // else.
        for (int i = 0; i < InitializeCard.instance._listPlayer.Count; i++)
        {
            if (CheckController.instance.CheckToiTrang(InitializeCard.instance._listPlayer[i].ListCardInHand))
            {
                Debug.Log("Người chơi " + (i + 1) + " đã tới trắng");
            }
        }
        //Xếp hạng
        for (int i = 4; i >= 0; i--)
        {
            // Adds i − 1 for i from 4 down to 0, giving the ranks 3, 2, 1, 0, −1 in that order.
            InitializeCard.instance.PlayerWinRank.Add(i - 1);
        }

        // Five labels, the same count as the ranks just added.
        InitializeCard.instance.StringWin.Add("+3");
        InitializeCard.instance.StringWin.Add("+2");
        InitializeCard.instance.StringWin.Add("+1");
        InitializeCard.instance.StringWin.Add("+0");
        InitializeCard.instance.StringWin.Add("+0");

    }
    /// <summary>
    /// Saves, sets Continue and reloads MainPlay. The new scene's Start then calls StartContinue,
    /// which redeals while keeping scores and names.
    /// </summary>
    public void ContinueGame()
    {
        ShowAdmob.Instance.ShowInterstitial();

        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        SaveGame();
        GameManager.instance.typePlayGame = TypePlay.Continue;
        AutoFade.LoadLevel("MainPlay", 0.5f, 0, Color.clear);
    }
    /// <summary>
    /// Redeals on top of the saved room, keeping its players, scores and names but using a fresh
    /// deck. Without the save file it does nothing.
    /// </summary>
    public void StartContinue()
    {
        if (File.Exists(Application.persistentDataPath + "/roomdata.dat"))
        {
            roomData = SaveLoadDataManager.LoadRoom().roomResume;
            InitializeCard.instance._RoomPlay = roomData;
            InitializeCard.instance._listPlayer = roomData.listPlayer;
            for (int i = 0; i < InitializeCard.instance._listPlayer.Count; i++)
            {
                // Hands become new empty lists before the fresh deck goes through RandomCard and
                // GiveOutOffineCard.
                InitializeCard.instance._listPlayer[i].ListCardInHand = new List<OfflineBaseCard>();
            }
            InitializeCard.instance._ListCard = InitializeCard.instance.InitializeOfflineCard();
            InitializeCard.instance.RandomCard(InitializeCard.instance._ListCard);
            InitializeCard.instance.GiveOutOffineCard(InitializeCard.instance._ListCard, InitializeCard.instance._RoomPlay.listPlayer);
            // Cleared because the saved room may have been finished.
            InitializeCard.instance.isGameOver = false;

            startTime = Time.time;
            timeRate = 1;
            timeNext = startTime + 5;
            StartCoroutine(_InsPlayer());
            // An indexWin of −1 means no saved winner, and then CheckThreeS picks the first seat,
            // as in StartGame.
            if (roomData.indexWin != -1)
                IndexPlayerGame = roomData.indexWin;
            else
                IndexPlayerGame = CheckController.instance.CheckThreeS(InitializeCard.instance._listPlayer);
            _playerControl.score = roomData.listPlayer[0].Score;
            for (int i = 1; i < roomData.listPlayer.Count; i++)
            {
                ListAIController[i - 1].score = roomData.listPlayer[i].Score;
                ListAIController[i - 1].nameBoss = roomData.listPlayer[i].Name;
            }
            for (int i = 0; i < InitializeCard.instance._listPlayer.Count; i++)
            {
                if (CheckController.instance.CheckToiTrang(InitializeCard.instance._listPlayer[i].ListCardInHand))
                {
                    Debug.Log("Người chơi " + (i + 1) + " đã tới trắng");
                }
            }

            //Xếp hạng
            for (int i = 4; i >= 0; i--)
            {
                InitializeCard.instance.PlayerWinRank.Add(i - 1);
            }

            InitializeCard.instance.StringWin.Add("+3");
            InitializeCard.instance.StringWin.Add("+2");
            InitializeCard.instance.StringWin.Add("+1");
            InitializeCard.instance.StringWin.Add("+0");
            InitializeCard.instance.StringWin.Add("+0");
        }
    }
    /// <summary>
    /// Saves before loading Menu but leaves typePlayGame unchanged.
    /// </summary>
    public void BackToMenu()
    {
        ShowAdmob.Instance.ShowInterstitial();

        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        SaveGame();
        AutoFade.LoadLevel("Menu", 0.5f, 0, Color.clear);

    }
    public void ResumeGame()
    {
        if (File.Exists(Application.persistentDataPath + "/roomdata.dat"))
        {
            try
            {
                roomData = SaveLoadDataManager.LoadRoom().roomResume;
                // A finished saved game is redealt through StartContinue, which reads the same
                // file again.
                if (roomData.isGameOver)
                {
                    StartContinue();
                }
                else
                {
                    InitializeCard.instance._RoomPlay = roomData;
                    InitializeCard.instance._listPlayer = roomData.listPlayer;
                    // Copies the last played cards into a new list for iniCardLast.
                    List<OfflineBaseCard> lstCardLast = new List<OfflineBaseCard>();
                    for (int i = 0; i < roomData.lastCard.Count; i++)
                    {
                        lstCardLast.Add(roomData.lastCard[i]);
                    }

                    startTime = Time.time;
                    timeRate = 1;
                    timeNext = startTime + 5;
                    StartCoroutine(_InsPlayer());
                    // SaveGame stores indexPlay as the IDPlayer of the last logged action, so with
                    // a non-empty log the next seat is the one after it, for example 3 becomes 0.
                    // With an empty log, indexPlay already holds the seat due to act.
                    if (roomData.listTurn.Count != 0)
                    {
                        listPlayInTurn = roomData.listTurn;
                        IndexPlayerGame = (roomData.indexPlay + 1) % 4;
                        IndexPlayedLast = roomData.IndexPlayedLast;
                    }
                    else
                    {
                        IndexPlayerGame = roomData.indexPlay;
                    }
                    _playerControl.score = roomData.listPlayer[0].Score;
                    _playerControl.isAddedScore = roomData.listPlayer[0].isAddScore;
                    for (int i = 1; i < roomData.listPlayer.Count; i++)
                    {
                        ListAIController[i - 1].score = roomData.listPlayer[i].Score;
                        ListAIController[i - 1].isAddedScore = roomData.listPlayer[i].isAddScore;
                        ListAIController[i - 1].nameBoss = roomData.listPlayer[i].Name;
                    }
                    //Xếp hạng
                    for (int i = 4; i >= 0; i--)
                    {
                        InitializeCard.instance.PlayerWinRank.Add(i - 1);
                    }

                    InitializeCard.instance.StringWin.Add("+3");
                    InitializeCard.instance.StringWin.Add("+2");
                    InitializeCard.instance.StringWin.Add("+1");
                    InitializeCard.instance.StringWin.Add("+0");
                    InitializeCard.instance.StringWin.Add("+0");
                    // The last play is redrawn on the table after a three-second delay.
                    StartCoroutine(iniCardLast(lstCardLast));
                }

            }
            catch
            {
                // An exception during loading or restoring lands here: the turn log and
                // IndexPlayedLast are reset and a new deal begins.
                listPlayInTurn = new List<IndexPlayed>();
                IndexPlayedLast = 0;
                StartGame();
            }

        }
        else
        {
            StartGame();
        }

    }
    /// <summary>
    /// Writes the seat, game-over flag, last play, turn log, hands, scores and names into roomData,
    /// then saves it.
    /// </summary>
    public void SaveGame()
    {
        roomData.indexPlay = 0;
        if (listPlayInTurn.Count != 0)
        {
            // The seat that acted last. ResumeGame adds one to it.
            roomData.indexPlay = listPlayInTurn[listPlayInTurn.Count - 1].IDPlayer;
        }
        else
        {
            roomData.indexPlay = IndexPlayerGame;
        }
        if (InitializeCard.instance.isGameOver)
        {
            roomData.isGameOver = true;
        }
        else
        {
            roomData.isGameOver = false;
        }

        roomData.lastCard = new List<OfflineBaseCard>();
        roomData.listTurn = new List<IndexPlayed>();
        if (listPlayInTurn.Count != 0)
        {
            // Only an action with cards updates lastCard and IndexPlayedLast. If the last action
            // was a pass, lastCard stays empty and IndexPlayedLast keeps its earlier value.
            if (listPlayInTurn[listPlayInTurn.Count - 1].ListCard.Count != 0)
            {
                for (int i = 0; i < listPlayInTurn[listPlayInTurn.Count - 1].ListCard.Count; i++)
                {
                    roomData.lastCard.Add(listPlayInTurn[listPlayInTurn.Count - 1].ListCard[i]);
                    roomData.IndexPlayedLast = listPlayInTurn[listPlayInTurn.Count - 1].IndexPlayedLast; //add last
                }
            }
            for (int i = 0; i < listPlayInTurn.Count; i++)
            {
                roomData.listTurn.Add(listPlayInTurn[i]);
            }
        }


        // This references the same list as _RoomPlay.listPlayer, so the writes below also change
        // the live room's player records.
        roomData.listPlayer = InitializeCard.instance._RoomPlay.listPlayer;
        // The human hand is read from PlayerController.instance, while the score and flag come
        // from _playerControl.
        roomData.listPlayer[0].ListCardInHand = PlayerController.instance._listCard;
        roomData.listPlayer[0].Score = _playerControl.score;
        roomData.listPlayer[0].isAddScore = _playerControl.isAddedScore;
        // StartContinue uses this to pick the first seat of the redeal.
        roomData.indexWin = InitializeCard.instance.indexWin;
        for (int i = 1; i < InitializeCard.instance._listPlayer.Count; i++)
        {
            roomData.listPlayer[i].ListCardInHand = ListAIController[i - 1]._listCard;
            roomData.listPlayer[i].Score = ListAIController[i - 1].score;
            roomData.listPlayer[i].isAddScore = ListAIController[i - 1].isAddedScore;
            roomData.listPlayer[i].Name = ListAIController[i - 1].nameBoss;
        }

        SaveLoadDataManager.SaveRoom(roomData);
    }
    /// <summary>
    /// Rebuilds the last play on PanelFirst after 3 s, spawning cards at the path point of seat
    /// IndexPlayedLast. Spacing is 65 units at 1280 px, so 1920 px gives 97.5, tighter than
    /// PlayCard's 88.75.
    /// </summary>
    private IEnumerator iniCardLast(List<OfflineBaseCard> lst)
    {
        yield return new WaitForSeconds(3);
        for (int i = 0; i < lst.Count; i++)
        {
            var process = Instantiate(BaseCard, tranformPath[roomData.IndexPlayedLast + 1].position, Quaternion.identity);
            iTween.MoveTo(process, iTween.Hash(
                    "position", new Vector3(PanelFirst.transform.position.x + i * 65 * (Screen.width / 1280f) - (lst.Count - 1) * (Screen.width / 1280f) * 65 / 2, PanelFirst.transform.position.y, PanelFirst.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
            process.transform.SetParent(PanelFirst.transform);
            process.name = lst[i].Name;
            process.GetComponent<CardController>()._OfflineCard = lst[i];
            process.GetComponent<Draggable>().ableMove = Draggable.AbleMove.disable;
            DestroyImmediate(process.GetComponent<CardController>());
        }
    }

    /// <summary>
    /// Flips the icon and the stored setting through MusicBackGround. The alert plays only when
    /// turning sound on, because PlaySound checks the flag after it is set.
    /// </summary>
    public void _btnSound()
    {
        if (MusicBackGround.instance._isSound)
        {
            SoundImage.sprite = _SoundOff;
            MusicBackGround.instance._TurnOffSound();
        }
        else
        {
            SoundImage.sprite = _SoundOn;
            MusicBackGround.instance._TurnOnSound();
            MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        }
    }

    /// <summary>
    /// Slides the panel down by 500 units scaled by Screen.height / 720, so 1080 px gives 750. The
    /// flag stops a second call from stacking the offset until hidePanelScore moves the panel back
    /// up.
    /// </summary>
    public void ShowPanelScore()
    {
        if (!isShowPanelScore)
        {
            isShowPanelScore = true;
            iTween.MoveTo(panelScoreGO.gameObject, iTween.Hash(
                    "position", new Vector3(panelScoreGO.transform.position.x, panelScoreGO.transform.position.y - 500 * (Screen.height / 720f), panelScoreGO.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        }
    }
    public void hidePanelScore()
    {
        if (isShowPanelScore)
        {
            isShowPanelScore = false;
            iTween.MoveTo(panelScoreGO.gameObject, iTween.Hash(
                    "position", new Vector3(panelScoreGO.transform.position.x, panelScoreGO.transform.position.y + 500 * (Screen.height / 720f), panelScoreGO.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        }
    }
    /// <summary>
    /// Shows the panel and starts the five-second hide timer. Start, the game-over path and
    /// ShowPanelAI all use it.
    /// </summary>
    private IEnumerator _ShowPanelScore()
    {
        ShowPanelScore();
        yield return new WaitForSeconds(0);
        StartCoroutine(_HidePanelScore());
    }
    private IEnumerator _HidePanelScore()
    {
        yield return new WaitForSeconds(5);
        hidePanelScore();
    }
    public void ShowPanelAI()
    {
        StartCoroutine(_ShowPanelScore());
    }
}
