/*
 * Plays save and resume end to end by sending commands to Program.Run and reading back scene
 * names, hand contents, UI texts and the room file. Hands compares sorted copies of each player's
 * cards so that order does not matter, and Trick flattens the current trick into strings. The
 * tests cover resuming a saved round, falling back to a fresh deal when there is no save or a
 * broken one, resuming after a finished round, and the finish command.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Save and resume, played through the start's scenes and commands.
/// </summary>
public class SaveTests : EngineTest
{
    static string RoomFile
    {
        get { return Application.persistentDataPath + "/roomdata.dat"; }
    }

    static List<string> Hands()
    {
        List<string> hands = new List<string>();
        foreach (Player player in InitializeCard.instance._listPlayer)
        {
            // Sorts a new list copied from the hand, so hands compare by content and not by deal
            // order.
            hands.Add(Names(InitializeCard.instance.SortCard(new List<OfflineBaseCard>(player.ListCardInHand))));
        }
        return hands;
    }

    static List<string> Texts(Text[] texts)
    {
        return new List<Text>(texts).ConvertAll(t => t.text);
    }

    static List<string> Trick()
    {
        return Game.listPlayInTurn.ConvertAll(t => t.IDPlayer + " " + t.IsPlay + " " + Names(t.ListCard) + " " + t.Index);
    }

    [Fact]
    public void MenuSavesTheRoundAndResumeRestoresItToPlayOn()
    {
        NewGame(1);
        List<string> hands = Hands();
        List<string> names = Texts(Game.NamePlayer);
        List<string> trick = Trick();
        List<string> table = Panel(Game.PanelFirst);
        // The score is set on bot 1 and expected back in score text 2 after resume.
        Game.ListAIController[1].score = 4;

        Assert.True(Program.Run("menu"));
        Assert.Equal("Menu", Engine.sceneName);
        Assert.True(File.Exists(RoomFile));
        Assert.True(Program.Run("resume"));

        Assert.Equal("MainPlay", Engine.sceneName);
        Assert.Equal(hands, Hands());
        Assert.Equal(13, Hand().Count);
        Assert.Equal(names, Texts(Game.NamePlayer));
        Assert.Equal("4", Game.lstTxtScore[2].text);
        Assert.Equal(trick, Trick());
        Assert.Equal(0, Game.IndexPlayerGame);
        Assert.Equal(table, Panel(Game.PanelFirst));
        PlayRoundToEnd();
    }

    [Fact]
    public void ResumeWithoutASaveOrWithABrokenOneDealsANewGame()
    {
        Menu(1);
        Assert.True(Program.Run("resume"));
        // A bot may already have played after the fresh deal, so its cards still in hand plus
        // those it played in the trick must total 13.
        Assert.Equal(13, InitializeCard.instance._listPlayer[1].ListCardInHand.Count + Game.listPlayInTurn.FindAll(t => t.IDPlayer == 1 && t.IsPlay).Count);
        Assert.Equal(13, Hand().Count);

        Engine.Reset();
        // Writes text that is not a round into the save so that resume has to fall back to a new
        // deal.
        File.WriteAllText(RoomFile, "not a round");
        Menu(2);
        Assert.True(Program.Run("resume"));
        Assert.Equal("MainPlay", Engine.sceneName);
        Assert.Equal(13, Hand().Count);
        Assert.NotEmpty(Game.NamePlayer[0].text);
    }

    [Fact]
    public void AnEndedRoundResumesAsTheNextRoundWithNamesAndScoresKept()
    {
        HumanFinishesFirst();
        Program.Run("finish");
        Program.RunFor(600);
        List<string> names = Texts(Game.NamePlayer);
        List<string> scores = Texts(Game.lstTxtScore);

        Assert.True(Program.Run("menu"));
        Assert.True(Program.Run("resume"));

        // An ended round does not resume as over: a new hand of 13 is dealt while names and scores
        // carry over.
        Assert.False(InitializeCard.instance.isGameOver);
        Assert.Equal(13, Hand().Count);
        Assert.Equal(names, Texts(Game.NamePlayer));
        Assert.Equal(scores, Texts(Game.lstTxtScore));
    }

    [Fact]
    public void FinishSavesTheRoundAndMakesTheBotsPlayFaster()
    {
        HumanFinishesFirst();

        Assert.True(Program.Run("finish"));

        Assert.True(File.Exists(RoomFile));
        // After finish the bots play at a time rate of 0.2, the finish button is hidden, and the
        // saved human hand is empty because the human went out first.
        Assert.Equal(0.2f, Game.timeRate);
        Assert.False(Human.btnFinishQuichGO.activeSelf);
        Assert.Empty(SaveLoadDataManager.LoadRoom().roomResume.listPlayer[0].ListCardInHand);
    }
}
