/*
 * Drives whole games through Program.Run commands and Engine frames, then checks what the scene
 * shows: the hand and table panels, the tricks in Game.listPlayInTurn, the scores, and which
 * buttons are active. Every test starts from the fresh engine that EngineTest builds. It then
 * seeds Random through Menu or NewGame, and the card names the asserts rely on (Qd, As, 2d, 3s)
 * belong to that seed's deal. Several tests overwrite a bot's _listCard, indexTurn or LevelBot
 * before acting, so that one particular reply is forced.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of the start, played through the scenes that it builds and the commands that it reads.
/// </summary>
public class PlayTests : EngineTest
{
    /// <summary>
    /// Reads the cards from the CardController of each child of the hand panel, in panel order, so
    /// the result reflects what is shown rather than Human._listCard.
    /// </summary>
    static List<OfflineBaseCard> HandCards()
    {
        List<OfflineBaseCard> cards = new List<OfflineBaseCard>();
        for (int i = 0; i < Human.PanelHand.childCount; i++)
        {
            cards.Add(Human.PanelHand.GetChild(i).GetComponent<CardController>()._OfflineCard);
        }
        return cards;
    }

    [Fact]
    public void StartShowsTheMenuAndPlayDealsSortedHandsAndTheHolderOfThreeOfSpadesOpens()
    {
        Menu(1);
        Assert.Equal("Menu", Engine.sceneName);
        Assert.Contains("=== Menu ===", Program.ScreenText());

        Assert.True(Program.Run("play"));

        Assert.Equal("MainPlay", Engine.sceneName);
        List<OfflineBaseCard> hand = HandCards();
        Assert.Equal(13, hand.Count);
        // SortCard is run on a copy of the shown hand, so the comparison passes only if the dealt
        // hand is already in SortCard's order.
        Assert.Equal(Names(InitializeCard.instance.SortCard(new List<OfflineBaseCard>(hand))), Names(hand));
        // botPath has one transform per bot, and each must hold the 13 cards dealt to that bot.
        foreach (Transform path in Human.botPath)
        {
            Assert.Equal(13, path.childCount);
        }
        HashSet<string> names = new HashSet<string>();
        // HashSet.Add returns false on a repeat, so two seats given the same name fail the test.
        foreach (Text name in Game.NamePlayer)
        {
            Assert.False(string.IsNullOrEmpty(name.text));
            Assert.True(names.Add(name.text));
        }
        IndexPlayed opening = Game.listPlayInTurn[0];
        // The opening seat either played 3s in its first turn or still holds it, so the check
        // accepts both cases.
        Assert.True(opening.ListCard.Exists(c => c.Name == "3s") || InitializeCard.instance._listPlayer[opening.IDPlayer].ListCardInHand.Exists(c => c.Name == "3s"));
    }

    [Fact]
    public void PickRaisesTheSuggestedCombinationOnAFollowAndPickingARaisedCardLowersIt()
    {
        // With seed 5 the table shows the pair Qd Qh when the human's turn comes. Picking one ace
        // should therefore raise a pair of aces (As with Ad, not Ah) and switch the play button's
        // sprite to "play".
        NewGame(5);
        Assert.Equal(new List<string> { "Qd", "Qh" }, Panel(Game.PanelFirst));

        Assert.True(Program.Run("pick As"));
        Assert.True(Raised("As"));
        Assert.True(Raised("Ad"));
        Assert.False(Raised("Ah"));
        Assert.Equal("play", Human.listButon[1].GetComponent<Image>().sprite.name);

        // Picking a card that is already raised lowers it again. Run returns false for a pick it
        // refuses.
        Assert.True(Program.Run("pick Ad"));
        Assert.False(Raised("Ad"));
        Assert.False(Program.Run("pick 3h"));
    }

    [Fact]
    public void SortAppliesTheFourOrdersInTurn()
    {
        NewGame(1);
        List<OfflineBaseCard> hand = HandCards();

        // Each sort command moves to the next order: SortCardHard, SortCardHard2, SortCardHard3,
        // then back to SortCard. Each result is compared with that sorter applied to the hand
        // captured before the first sort.
        Program.Run("sort");
        Assert.Equal(Names(InitializeCard.instance.SortCardHard(hand)), Names(HandCards()));
        Program.Run("sort");
        Assert.Equal(Names(InitializeCard.instance.SortCardHard2(hand)), Names(HandCards()));
        Program.Run("sort");
        Assert.Equal(Names(InitializeCard.instance.SortCardHard3(hand)), Names(HandCards()));
        Program.Run("sort");
        Assert.Equal(Names(InitializeCard.instance.SortCard(hand)), Names(HandCards()));

        // These fixed inputs pin SortCardHard's output. The shuffled 5s 9d 3s 4c 3c 5c 4s gives
        // the three consecutive pairs first and 9d last. The second input is already in the
        // expected order and must come back unchanged.
        Assert.Equal("3s 3c 4s 4c 5s 5c 9d", Names(InitializeCard.instance.SortCardHard(Cards("5s 9d 3s 4c 3c 5c 4s"))));
        Assert.Equal("3s 3c 4s 4c 5s 5c 9s 9c Js Jc", Names(InitializeCard.instance.SortCardHard(Cards("3s 3c 4s 4c 5s 5c 9s 9c Js Jc"))));
    }

    [Fact]
    public void GoPlaysACombinationThatBeatsTheTableAndRefusesAnyOther()
    {
        NewGame(1);
        // On seed 1's first turn, a go with nothing picked and a go with 4d 9s raised are both
        // refused. The hand stays at 13 and the turn stays with seat 0.
        Assert.True(Program.Run("go"));
        Assert.True(Program.Run("pick 4d 9s"));
        Assert.True(Program.Run("go"));
        Assert.Equal(13, Hand().Count);
        Assert.Equal(0, Game.IndexPlayerGame);
        // Picking the two raised cards again lowers them, so Kd is the only raised card for the
        // next go.
        Assert.True(Program.Run("pick 9s 4d"));

        Assert.True(Program.Run("pick Kd"));
        Assert.True(Program.Run("go"));

        Assert.DoesNotContain("Kd", Hand());
        Assert.Equal(12, Human._listCard.Count);
        List<IndexPlayed> plays = Game.listPlayInTurn.FindAll(t => t.IsPlay);
        Assert.Contains(plays, t => t.IDPlayer == 0 && Played(t) == "Kd");
        // PanelFirst shows the latest play of the trick and PanelSecond the play before it. The
        // bots' replies after Kd therefore decide what both panels hold.
        Assert.Equal(Played(plays[plays.Count - 1]), string.Join(" ", Panel(Game.PanelFirst)));
        Assert.Equal(Played(plays[plays.Count - 2]), string.Join(" ", Panel(Game.PanelSecond)));
    }

    [Fact]
    public void PassIsHiddenOnAFreeLeadAndASeatThatPassedSitsOutTheTrick()
    {
        // Seed 3 gives the human the free lead on an empty trick, and there pass is refused.
        NewGame(3);
        Assert.Empty(Game.listPlayInTurn);
        Assert.False(Program.Run("pass"));

        NewGame(1);
        List<IndexPlayed> trick = Game.listPlayInTurn;
        // A pass that ends the trick replaces listPlayInTurn with a new list, so the old reference
        // keeps the finished trick for inspection.
        Assert.True(Program.Run("pass"));

        Assert.NotSame(trick, Game.listPlayInTurn);
        // Seat 0 shows up at least twice in the old trick without ever playing: the pass itself,
        // and a later turn it sat out because it had passed.
        Assert.True(trick.FindAll(t => t.IDPlayer == 0).Count >= 2);
        Assert.DoesNotContain(trick, t => t.IDPlayer == 0 && t.IsPlay);
    }

    [Fact]
    public void BotsLeadInTheirStyles()
    {
        NewGame(1);
        AIController bot = Game.ListAIController[0];
        // The hand is overwritten, and indexTurn 0 with IndexPlayerGame 1 makes this bot the one
        // to lead. The same eight cards then give Qd for Normal, the run 5d 6h 7c for Attack and
        // the pair 9s 9d for Defense.
        bot._listCard = Cards("5d 6h 7c 9s 9d Qd Kh Kc");
        bot.indexTurn = 0;
        Game.IndexPlayerGame = 1;

        bot._aiControl.LevelBot = TypeBot.Normal;
        Assert.Equal("Qd", Names(bot.CheckList()));
        bot._aiControl.LevelBot = TypeBot.Attack;
        Assert.Equal("5d 6h 7c", Names(bot.CheckList()));
        bot._aiControl.LevelBot = TypeBot.Defense;
        Assert.Equal("9s 9d", Names(bot.CheckList()));
    }

    [Fact]
    public void ABotThatChopsATwoScoresAndChargesTheSeatThatPlayedIt()
    {
        NewGame(2);
        AIController bot = Game.ListAIController[0];
        bot._listCard.Clear();
        // Bot 0 sits at seat 1 and now holds the four nines, so it can answer the human's 2d with
        // four of a kind.
        bot._listCard.AddRange(Cards("4s 9s 9c 9d 9h"));

        Assert.True(Program.Run("pick 2d"));
        Assert.True(Program.Run("go"));

        Assert.Contains(Game.listPlayInTurn, t => t.IDPlayer == 1 && Played(t) == "9s 9c 9d 9h");
        // The chop moves 3 points: +3 for the bot and -3 for the human, who played the two. The
        // human's score text shows it as "-3".
        Assert.Equal(3f, bot.score);
        Assert.Equal(-3f, Human.score);
        Assert.Equal("-3", Game.lstTxtScore[0].text);
    }

    [Fact]
    public void TheHumanChopsATwoWithAFourOfAKindPickedByOneCard()
    {
        NewGame(189);
        // With the bots' hands cut down, only bot 2, set to Attack with the lone 2h, is expected
        // to top the human's 4s. Its 2h then lies on the table and the bot holds 3 points.
        Game.ListAIController[0]._listCard.Clear();
        Game.ListAIController[0]._listCard.AddRange(Cards("5d 6d"));
        Game.ListAIController[1]._listCard.Clear();
        Game.ListAIController[1]._listCard.AddRange(Cards("9c Tc"));
        Game.ListAIController[2]._listCard.Clear();
        Game.ListAIController[2]._listCard.AddRange(Cards("2h"));
        Game.ListAIController[2]._aiControl.LevelBot = TypeBot.Attack;
        Program.Run("pick 4s");
        Program.Run("go");
        Assert.Equal(new List<string> { "2h" }, Panel(Game.PanelFirst));
        Assert.Equal(3f, Game.ListAIController[2].score);

        // Picking only 3s also raises 3h, so the whole four of a kind is picked by one card.
        Assert.True(Program.Run("pick 3s"));
        Assert.True(Raised("3h"));
        Assert.True(Program.Run("go"));

        Assert.DoesNotContain("3c", Hand());
        // After the chop the human holds 3 points and bot 2's score falls from 3 to 0.
        Assert.Equal(3f, Human.score);
        Assert.Equal(0f, Game.ListAIController[2].score);
    }

    [Fact]
    public void AfterThreePassesTheTableClearsAndTheLastSeatThatPlayedLeads()
    {
        NewGame(1);
        List<IndexPlayed> trick = Game.listPlayInTurn;

        Assert.True(Program.Run("pass"));

        List<IndexPlayed> next = Game.listPlayInTurn;
        Assert.NotSame(trick, next);
        // Three passes in a row end a trick, so the last three entries of the old trick hold no
        // play.
        Assert.DoesNotContain(trick.GetRange(trick.Count - 3, 3), t => t.IsPlay);
        // The seat that made the last play leads the new trick. If that seat hasn't acted yet, the
        // new list is empty and IndexPlayerGame is compared instead.
        Assert.Equal(trick.FindLast(t => t.IsPlay).IDPlayer, next.Count == 0 ? Game.IndexPlayerGame : next[0].IDPlayer);
        List<IndexPlayed> plays = next.FindAll(t => t.IsPlay);
        // The panels must match the last two plays of the new trick, or be empty when it has fewer
        // plays.
        Assert.Equal(plays.Count == 0 ? "" : Played(plays[plays.Count - 1]), string.Join(" ", Panel(Game.PanelFirst)));
        Assert.Equal(plays.Count < 2 ? "" : Played(plays[plays.Count - 2]), string.Join(" ", Panel(Game.PanelSecond)));
    }

    [Fact]
    public void EmptyHandsShowTheirRanksAndThreeEndTheRound()
    {
        HumanFinishesFirst();

        // The first seat to empty its hand gets the "+3" rank text, the fireworks, the finish
        // button, a score of 3 and indexWin 0.
        Assert.Equal("+3", Human.textEndgame.text);
        Assert.True(Human.fireWorkGameOVerGO.activeSelf);
        Assert.True(Human.btnFinishQuichGO.activeSelf);
        Assert.Equal("3", Game.lstTxtScore[0].text);
        Assert.Equal(0, InitializeCard.instance.indexWin);

        float end = 0f;
        // Frames run until the play-again button appears, capped at 100000. end records the clock
        // at the first frame where isGameOver is set.
        for (int frame = 0; frame < 100000 && !Game.btnPlayAgain.activeSelf; frame++)
        {
            Engine.Frame();
            if (end == 0f && InitializeCard.instance.isGameOver)
            {
                end = Time.time;
            }
        }

        Assert.True(Game.btnPlayAgain.activeSelf);
        // The play-again button appears about 3 seconds after game over. The 0.1 margin on each
        // side allows for the length of a frame.
        Assert.InRange(Time.time - end, 2.9f, 3.1f);
        List<string> ranks = new List<string> { Human.textEndgame.text };
        for (int i = 0; i < 3; i++)
        {
            Assert.True(Game.ListAIController[i].isEndGameGO.activeSelf);
            ranks.Add(Game.ListAIController[i].textEndgame.text);
        }
        ranks.Sort();
        // Sorted, the four rank texts must be exactly one each of +0 to +3.
        Assert.Equal(new List<string> { "+0", "+1", "+2", "+3" }, ranks);
        Assert.Contains("score panel", Program.ScreenText());
    }

    [Fact]
    public void AgainStartsTheNextRoundWithTheNamesAndScoresKeptOpenedByTheWinner()
    {
        HumanFinishesFirst();
        Program.Run("finish");
        // finish, then 600 seconds of frames, lets the end-of-round screens run their course until
        // again is accepted.
        Program.RunFor(600);
        List<string> names = new List<Text>(Game.NamePlayer).ConvertAll(t => t.text);
        List<string> scores = new List<Text>(Game.lstTxtScore).ConvertAll(t => t.text);

        Assert.True(Program.Run("again"));

        Assert.Equal("MainPlay", Engine.sceneName);
        Assert.Equal(names, new List<Text>(Game.NamePlayer).ConvertAll(t => t.text));
        // Names and scores captured before again must carry over unchanged. The new round deals 13
        // cards, starts with an empty trick, and seat 0, the winner, leads.
        Assert.Equal(scores, new List<Text>(Game.lstTxtScore).ConvertAll(t => t.text));
        Assert.Equal(13, HandCards().Count);
        Assert.Empty(Game.listPlayInTurn);
        Assert.Equal(0, Game.IndexPlayerGame);
    }

    [Fact]
    public void SoundSwitchesTheIconAndTheSoundsAndHoldsAfterARestart()
    {
        Menu(1);
        StringWriter output = new StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        // Console output is captured so the "[sound]" lines printed by AudioSource.PlayClipAtPoint
        // can be checked. The finally block restores the console so later tests still print.
        System.Console.SetOut(output);
        try
        {
            Program.Run("sound");
            Assert.Equal("sound off", MusicBackGround.instance.SoundImage.sprite.name);
            Program.Run("play");
            Assert.DoesNotContain("[sound]", output.ToString());

            // Engine.Reset stands for a restart, so only the setting kept in PlayerPrefs can turn
            // the sound off in the new Menu.
            Engine.Reset();
            Menu(1);
            Assert.Equal("sound off", MusicBackGround.instance.SoundImage.sprite.name);
            Program.Run("play");
            Program.Run("sound");
            Assert.Equal("sound on", Game.SoundImage.sprite.name);
            Assert.Contains("[sound] alert", output.ToString());
        }
        finally
        {
            System.Console.SetOut(console);
        }
        // The last toggle, made in the game scene, is expected to leave KeySound at 0.
        Assert.Equal(0, PlayerPrefs.GetInt(MusicBackGround.KeySound));
    }

    [Fact]
    public void TheScorePanelShowsAtTheStartOfARoundHidesAfterFiveSecondsAndMovesOnCommand()
    {
        Menu(1);
        // Calling _btnPlay directly skips the "play" command's run to the human's first turn, so
        // the panel can be watched from the start of the round.
        Object.FindObjectOfType<MainMenuController>()._btnPlay();
        Program.RunFor(2);
        // A y below Screen.height means the panel is on screen. After 7 seconds in all, it must
        // have moved above the top edge.
        Assert.True(Game.panelScoreGO.transform.position.y < Screen.height);
        Program.RunFor(5);
        Assert.True(Game.panelScoreGO.transform.position.y > Screen.height);

        Assert.True(Program.Run("score"));
        Program.RunFor(1);
        Assert.True(Game.panelScoreGO.transform.position.y < Screen.height);
        Assert.True(Program.Run("hide"));
        Program.RunFor(1);
        Assert.True(Game.panelScoreGO.transform.position.y > Screen.height);
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        Menu(1);
        Assert.True(Program.Run("exit"));
        // exit only sets Engine.quit, which lets the test see it without the process ending.
        Assert.True(Engine.quit);
    }
}
