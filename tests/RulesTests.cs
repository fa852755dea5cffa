/*
 * Tests the card rules through the singletons that the game sets up. Each test either deals a room
 * with InitializeCard or builds hands from strings of card names, then checks what CheckController
 * returns. Results are compared as spaced name strings through Names. The last two tests cover the
 * Observer event dispatcher and a save-and-load round trip through SaveLoadDataManager.
 */
using System.Collections.Generic;
using System.IO;
using Observer;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, through InitializeCard and CheckController as the game starts
/// them.
/// </summary>
public class RulesTests : EngineTest
{
    public RulesTests()
    {
        // StartRules has to run before any test reads InitializeCard.instance or
        // CheckController.instance. xUnit builds a new instance of the class for each test, so
        // this runs once per test.
        StartRules();
    }

    /// <summary>
    /// Reads the singleton on every access instead of caching it, so it always follows the instance
    /// that StartRules set up.
    /// </summary>
    static CheckController Check
    {
        get { return CheckController.instance; }
    }

    [Fact]
    public void DealGivesFourHandsOfThirteenDistinctCardsAndFindsTheHolderOfThreeOfSpades()
    {
        Room room = InitializeCard.instance.InitializeRoom();

        // Collects every card Index across all hands. HashSet.Add returns false on a repeat, so a
        // card dealt twice fails the assert, and 4 × 13 passes means 52 distinct cards.
        HashSet<int> seen = new HashSet<int>();
        Assert.Equal(4, room.listPlayer.Count);
        foreach (Player player in room.listPlayer)
        {
            Assert.Equal(13, player.ListCardInHand.Count);
            player.ListCardInHand.ForEach(c => Assert.True(seen.Add(c.Index)));
        }
        // CheckThreeS gives the position in the list of the player holding "3s". Once every hand
        // is emptied it returns -1.
        int holder = Check.CheckThreeS(room.listPlayer);
        Assert.Contains(room.listPlayer[holder].ListCardInHand, c => c.Name == "3s");
        room.listPlayer.ForEach(p => p.ListCardInHand.Clear());
        Assert.Equal(-1, Check.CheckThreeS(room.listPlayer));
    }

    [Fact]
    public void CheckCardInEventIDNamesEachKindOfCombination()
    {
        Assert.Equal(EventID.Single, Check.CheckCardInEventID(Cards("5s")));
        // A lone 2 is named CardPig rather than Single, and pairs and triples of 2s get their own
        // Pig names in the same way.
        Assert.Equal(EventID.CardPig, Check.CheckCardInEventID(Cards("2h")));
        Assert.Equal(EventID.DoubleCard, Check.CheckCardInEventID(Cards("5d 5s")));
        Assert.Equal(EventID.DoublePig, Check.CheckCardInEventID(Cards("2s 2h")));
        Assert.Equal(EventID.TripleCard, Check.CheckCardInEventID(Cards("7s 7c 7d")));
        Assert.Equal(EventID.TriplePig, Check.CheckCardInEventID(Cards("2s 2c 2d")));
        Assert.Equal(EventID.FourCard, Check.CheckCardInEventID(Cards("9s 9c 9d 9h")));
        // Card order in the list does not matter here: "5h 3s 4d" still counts as a three-card
        // run.
        Assert.Equal(EventID.ThreeStraight, Check.CheckCardInEventID(Cards("5h 3s 4d")));
        Assert.Equal(EventID.FiveStraight, Check.CheckCardInEventID(Cards("3s 4d 5h 6c 7s")));
        // The twelve-card run climbs from 3 up to the ace without a break.
        Assert.Equal(EventID.TwelveStraight, Check.CheckCardInEventID(Cards("3s 4s 5s 6s 7s 8s 9s Ts Js Qs Ks Ad")));
        Assert.Equal(EventID.ThreeDoubleCardStraight, Check.CheckCardInEventID(Cards("3s 3c 4s 4c 5s 5c")));
        Assert.Equal(EventID.FourDoubleCardStraight, Check.CheckCardInEventID(Cards("3s 3c 4s 4c 5s 5c 6s 6c")));
        Assert.Equal(EventID.SameSame, Check.CheckCardInEventID(Cards("3s 4s 6s 8s Ts Qs Kc Jc 9c 7c 5c 2s")));
        // Each of these gives None: a pair of unequal ranks, a run with a gap (3, 4, 6), and an
        // empty list.
        Assert.Equal(EventID.None, Check.CheckCardInEventID(Cards("3s 5d")));
        Assert.Equal(EventID.None, Check.CheckCardInEventID(Cards("3s 4d 6h")));
        Assert.Equal(EventID.None, Check.CheckCardInEventID(new List<OfflineBaseCard>()));
    }

    [Fact]
    public void CheckListCardHigherComparesSetsOfOneSizeByTheirTopCard()
    {
        // True means the second set beats the first. Kd over Ks shows suit settling a rank tie,
        // and the T pair over the 9 pair shows rank deciding first.
        Assert.True(Check.CheckListCardHigher(Cards("Ks"), Cards("Kd")));
        Assert.False(Check.CheckListCardHigher(Cards("Kd"), Cards("Ks")));
        Assert.True(Check.CheckListCardHigher(Cards("9h 9s"), Cards("Tc Ts")));
        // Sets of different sizes never compare as higher, and a null first set gives false
        // instead of throwing.
        Assert.False(Check.CheckListCardHigher(Cards("9s"), Cards("Tc Ts")));
        Assert.False(Check.CheckListCardHigher(null, Cards("Tc")));
    }

    [Fact]
    public void FourOfAKindOrConsecutivePairsChopTwosAndOnlyAHigherRunOfPairsCutsARun()
    {
        List<OfflineBaseCard> two = Cards("2h");
        // A lone 2 is a set that can be chopped.
        Assert.True(Check.CheckAbleBlockListCard(two));
        // Four of a kind and three consecutive pairs both chop a single 2. Neither chops an ace,
        // and two consecutive pairs are too short to chop.
        Assert.True(Check.isCheckBlockCard(Cards("9s 9c 9d 9h"), two));
        Assert.True(Check.isCheckBlockCard(Cards("3s 3c 4s 4c 5s 5c"), two));
        Assert.False(Check.isCheckBlockCard(Cards("9s 9c 9d 9h"), Cards("Ah")));
        Assert.False(Check.isCheckBlockCard(Cards("3s 3c 4s 4c"), two));

        // CheckBlockCard searches a whole hand and returns only the chopping cards, leaving the
        // rest out. It returns null when the hand holds no chop.
        Assert.Equal("9s 9c 9d 9h", Names(Check.CheckBlockCard(Cards("4d 9s 9c 9d 9h Kh"), two)));
        Assert.Equal("3s 3c 4s 4c 5s 5c", Names(Check.CheckBlockCard(Cards("3s 3c 4s 4c 5s 5c Kh"), two)));
        Assert.Null(Check.CheckBlockCard(Cards("4d 5s 5d Kh 2s"), two));

        // Against a pair of 2s, four of a kind still chops, and the higher pair of 2s (2d 2h)
        // beats the lower one. Four consecutive pairs chop three 2s.
        Assert.True(Check.isCheckBlockCard(Cards("9s 9c 9d 9h"), Cards("2s 2h")));
        Assert.True(Check.isCheckBlockCard(Cards("2d 2h"), Cards("2s 2c")));
        Assert.True(Check.isCheckBlockCard(Cards("3s 3c 4s 4c 5s 5c 6s 6c"), Cards("2s 2c 2d")));
        Assert.Equal("9s 9c 9d 9h", Names(Check.CheckBlockCard(Cards("4d 9s 9c 9d 9h"), Cards("2s 2h"))));
        // Between runs of pairs only the higher run cuts: 6-7-8 beats 3-4-5, but not the other way
        // round. So the hand search at the end finds nothing.
        Assert.False(Check.isCheckBlockCard(Cards("3s 3c 4s 4c 5s 5c"), Cards("6s 6c 7s 7c 8s 8c")));
        Assert.True(Check.isCheckBlockCard(Cards("6s 6c 7s 7c 8s 8c"), Cards("3s 3c 4s 4c 5s 5c")));
        Assert.Null(Check.CheckBlockCard(Cards("3s 3c 4s 4c 5s 5c Kh"), Cards("6s 6c 7s 7c 8s 8c")));
    }

    [Fact]
    public void SuggestListCardFollowsWithTheFirstSetOfTheSameShapeThatBeatsIt()
    {
        List<OfflineBaseCard> hand = Cards("3s 5d 5h 9c 9d Kd");

        // Against a pair of 7s, the 5s are too low, so the first pair that beats it is 9c 9d.
        Assert.Equal("9c 9d", Names(Check.SuggestListCard(hand, Cards("7s 7c"))));
        Assert.Equal("9c", Names(Check.SuggestListCard(hand, Cards("8h"))));
        // Passing 9d as the third argument still yields the pair that holds it.
        Assert.Equal("9c 9d", Names(Check.SuggestListCard(hand, Cards("7s 7c"), Cards("9d")[0])));
        // When nothing in the hand beats the pair of kings, the result is an empty list, not null.
        Assert.Empty(Check.SuggestListCard(hand, Cards("Ks Kc")));
        // From three pairs the suggested run is 3h 4h 5h, because it must top 3c 4d 5d by its high
        // card 5h.
        Assert.Equal("3h 4h 5h", Names(Check.SuggestListCard(Cards("3s 3h 4s 4h 5s 5h Kd"), Cards("3c 4d 5d"))));
        Assert.Empty(Check.SuggestListCard(Cards("9d Ks As 2s"), Cards("5s 6s 7s"), Cards("2s")[0]));
    }

    [Fact]
    public void EventDispatcherHandsAPostToEveryListenerOfItsIDAlone()
    {
        List<string> heard = new List<string>();
        // RegisterListener and PostEvent come from the Observer namespace and are called on the
        // component. Each listener gets the component, whose name is the GameObject's "sender",
        // and the posted value.
        MonoBehaviour sender = new GameObject("sender").AddComponent<Draggable>();
        sender.RegisterListener(EventID.FiveStraight, (c, p) => heard.Add("a " + c.name + " " + p));
        sender.RegisterListener(EventID.FiveStraight, (c, p) => heard.Add("b " + p));

        // Both FiveStraight listeners run, in the order they were registered. The SameSame post
        // has no listener and adds nothing.
        sender.PostEvent(EventID.FiveStraight, 7);
        sender.PostEvent(EventID.SameSame, 8);

        Assert.Equal(new[] { "a sender 7", "b 7" }, heard);
    }

    [Fact]
    public void SaveRoomThenLoadRoomGivesTheSameRound()
    {
        Room room = InitializeCard.instance.InitializeRoom();
        // Values are set away from their defaults (a negative fractional score, a name, a flag,
        // one turn) so the round trip cannot pass on defaults alone.
        room.listPlayer[2].Score = -4.5f;
        room.listPlayer[1].Name = "Adam Kent";
        room.listPlayer[3].isAddScore = true;
        IndexPlayed turn = new IndexPlayed();
        turn.IDPlayer = 2;
        turn.ListCard = Cards("9c 9d");
        turn.IsPlay = true;
        turn.CountChat = 1;
        room.listTurn = new List<IndexPlayed> { turn };
        room.lastCard = Cards("9c 9d");
        room.indexPlay = 2;
        room.IndexPlayedLast = 2;
        room.indexWin = 3;

        // SaveRoom writes roomdata.dat under persistentDataPath. LoadRoom reads it back and holds
        // the room in roomResume.
        SaveLoadDataManager.SaveRoom(room);
        Room back = SaveLoadDataManager.LoadRoom().roomResume;

        Assert.True(File.Exists(Application.persistentDataPath + "/roomdata.dat"));
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(Names(room.listPlayer[i].ListCardInHand), Names(back.listPlayer[i].ListCardInHand));
            Assert.Equal(room.listPlayer[i].Score, back.listPlayer[i].Score);
            Assert.Equal(room.listPlayer[i].Name, back.listPlayer[i].Name);
            Assert.Equal(room.listPlayer[i].isAddScore, back.listPlayer[i].isAddScore);
        }
        Assert.Equal("9c 9d", Names(back.listTurn[0].ListCard));
        Assert.Equal(new[] { 2, 1 }, new[] { back.listTurn[0].IDPlayer, back.listTurn[0].CountChat });
        Assert.True(back.listTurn[0].IsPlay);
        Assert.Equal("9c 9d", Names(back.lastCard));
        Assert.Equal(new[] { 2, 2, 3 }, new[] { back.indexPlay, back.IndexPlayedLast, back.indexWin });
        // isGameOver was never set before saving and comes back false.
        Assert.False(back.isGameOver);
    }
}
