/*
 * Builds a 52-card deck, shuffles it, deals it to four players, and offers helpers that split a
 * hand into same-rank groups, runs and chains of consecutive pairs. InitializeRoom is the entry
 * point: it creates a Room and four Players with empty hands, fills _ListCard with cards ordered
 * by rank then suit, shuffles that list in place, and deals it round-robin. Most Select* helpers
 * work on a copy made by ReplaceListCard, so the caller's list keeps its cards. The SortCardHard
 * variants call those helpers in a fixed priority order and move each found group into one result
 * list. SortCard orders by Index, which several selectors need as input.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour, so Unity creates it and calls Start; the static instance gives other code access
/// to the first one that starts.
/// </summary>
public class InitializeCard : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first Start call; only that first component is stored, and later
    /// components leave it unchanged.
    /// </summary>
    public static InitializeCard instance;
    /// <summary>
    /// Rank order from low to high: position i in this array becomes the card's Point, so "3" has
    /// Point 0 and "2" has Point 12.
    /// </summary>
    public static string[] RANK_SYMBOLS = { "3", "4", "5", "6", "7", "8", "9", "T", "J", "Q", "K", "A", "2" };
    /// <summary>
    /// Point values by rank position; the last entry, 12, is the rank that the run and pair-chain
    /// searches refuse to extend into.
    /// </summary>
    public static int[] POINT_CARD = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
    /// <summary>
    /// Suit order within a rank; with rank-major building, Index = rankPosition * 4 + suitPosition,
    /// so "5d" gets 2 * 4 + 2 = 10.
    /// </summary>
    public static string[] SUIT_SYMBOLS = { "s", "c", "d", "h" };
    public static float[] LIST_BET = { 1000f, 5000f, 20000f, 100000f };
    /// <summary>
    /// Holds the deck from the latest InitializeOfflineCard call; after InitializeRoom shuffles it
    /// in place, its order is the deal order.
    /// </summary>
    public List<OfflineBaseCard> _ListCard;
    public Room _RoomPlay;
    public List<Player> _listPlayer;
    /// <summary>
    /// Reset to false by each InitializeRoom call.
    /// </summary>
    public bool isGameOver = false;
    public List<int> PlayerWinRank = new List<int>();
    public List<string> StringWin = new List<string>();
    public int indexWin = -1;
    /// <summary>
    /// Unity calls Start once, before the first frame update, so instance is null for code that
    /// runs earlier.
    /// </summary>
    void Start()
    {
        _MakeInstance();
    }

    /// <summary>
    /// Keeps the first registered component and does not destroy or replace a duplicate.
    /// </summary>
    void _MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    /// <summary>
    /// Step order matters: players and their empty hands must exist before dealing, and the shuffle
    /// must come before the deal. Each call replaces _RoomPlay, _listPlayer and _ListCard with new
    /// objects; 52 cards over four players gives 13 cards each.
    /// </summary>
    public Room InitializeRoom()
    {
        _RoomPlay = new Room();
        _RoomPlay.lastCard = new List<OfflineBaseCard>();
        _RoomPlay.indexPlay = 0;
        _RoomPlay.listPlayer = InitializePlayer();
        _ListCard = InitializeOfflineCard();
        RandomCard(_ListCard);
        GiveOutOffineCard(_ListCard, _RoomPlay.listPlayer);
        isGameOver = false;
        return _RoomPlay;
    }
    /// <summary>
    /// Creates exactly four players with Index 0 to 3 and names "Player 1" to "Player 4". Hands
    /// start as empty lists because GiveOutOffineCard appends to them directly. Also stores the
    /// list in _listPlayer.
    /// </summary>
    public List<Player> InitializePlayer()
    {
        _listPlayer = new List<Player>();
        Player Player0 = new Player();
        Player0.Index = 0;
        Player0.Score = 0;
        Player0.Name = "Player 1";
        Player0.ListCardInHand = new List<OfflineBaseCard>();
        _listPlayer.Add(Player0);
        for (int i = 1; i < 4; i++)
        {
            Player Player1 = new Player();
            Player1.Index = i;
            Player1.Score = 0;
            Player1.ListCardInHand = new List<OfflineBaseCard>();
            Player1.Name = "Player " + (i + 1);
            _listPlayer.Add(Player1);
        }
        return _listPlayer;
    }
    /// <summary>
    /// The incoming tg is ignored and replaced, so callers must use the return value. The result is
    /// a new list holding the same card references in the same order; a null or empty lst gives an
    /// empty list.
    /// </summary>
    public List<OfflineBaseCard> ReplaceListCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> tg)
    {
        tg = new List<OfflineBaseCard>();
        if (lst != null && lst.Count != 0)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                tg.Add(lst[i]);
            }
        }
        return tg;
    }
    /// <summary>
    /// Orders a hand by peeling groups off a working copy in this priority: pair chains,
    /// four-of-a-kinds, runs of three or more, three-of-a-kinds, pairs, then leftovers by Index.
    /// Each stage searches only the cards still left, so a card joins at most one group. Example 5
    /// 5 5 6 7: the run 5 6 7 is taken before three-of-a-kinds, then the other two 5s form a pair,
    /// giving 5 6 7 5 5.
    /// </summary>
    public List<OfflineBaseCard> SortCardHard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> TempList = new List<OfflineBaseCard>();
        TempList = ReplaceListCard(lst, TempList);
        List<OfflineBaseCard> ResultLst = new List<OfflineBaseCard>();

        // Null slots in every selector's array mean unused capacity, hence the null checks before
        // each copy loop.
        List<OfflineBaseCard>[] ThreePair = SelectThreePairsFromListCard(TempList);
        if (ThreePair != null)
            for (int i = 0; i < ThreePair.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = ThreePair[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        // Removing each grouped card from TempList is what keeps later stages from
                        // placing it a second time.
                        TempList.Remove(temp[j]);
                    }
            }
        // Re-sorting by Index before each stage matters because the run search only scans forward
        // for the next Point and the group selectors take the lowest-Index cards of a rank.
        SortCard(TempList);

        List<OfflineBaseCard>[] Four = SelectFourCard(TempList);
        if (Four != null)
            for (int i = 0; i < Four.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Four[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Sanh = SelectListSanhFromListCard(TempList);
        if (Sanh != null)
            for (int i = 0; i < Sanh.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Sanh[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Triper = SelectTriperCard(TempList);
        if (Triper != null)
            for (int i = 0; i < Triper.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Triper[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Double = SelectDoubleCard(TempList);
        if (Double != null)
            for (int i = 0; i < Double.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Double[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        // i captures the starting count, so the loop moves every leftover card from the front of
        // TempList to the end of ResultLst, in Index order.
        for (int i = TempList.Count, j = 0; j < i; j++)
        {
            ResultLst.Add(TempList[0]);
            TempList.Remove(TempList[0]);
        }

        // If any card remains, the message is logged and the caller gets the original lst instead
        // of the partial result.
        if (TempList.Count == 0)
            return ResultLst;
        else Debug.Log("lỗi j đó");
        return lst;
    }

    /// <summary>
    /// Same procedure as SortCardHard, but three-of-a-kinds are taken before runs. Example 5 5 5 6
    /// 7: the three 5s are grouped first, then 6 7 is too short for a run, so the result is 5 5 5 6
    /// 7 with 6 and 7 as leftovers.
    /// </summary>
    public List<OfflineBaseCard> SortCardHard2(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> TempList = new List<OfflineBaseCard>();
        TempList = ReplaceListCard(lst, TempList);
        List<OfflineBaseCard> ResultLst = new List<OfflineBaseCard>();

        List<OfflineBaseCard>[] ThreePair = SelectThreePairsFromListCard(TempList);
        if (ThreePair != null)
            for (int i = 0; i < ThreePair.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = ThreePair[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);

        List<OfflineBaseCard>[] Four = SelectFourCard(TempList);
        if (Four != null)
            for (int i = 0; i < Four.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Four[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Triper = SelectTriperCard(TempList);
        if (Triper != null)
            for (int i = 0; i < Triper.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Triper[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);

        List<OfflineBaseCard>[] Sanh = SelectListSanhFromListCard(TempList);
        if (Sanh != null)
            for (int i = 0; i < Sanh.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Sanh[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Double = SelectDoubleCard(TempList);
        if (Double != null)
            for (int i = 0; i < Double.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Double[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        for (int i = TempList.Count, j = 0; j < i; j++)
        {
            ResultLst.Add(TempList[0]);
            TempList.Remove(TempList[0]);
        }

        if (TempList.Count == 0)
            return ResultLst;
        else Debug.Log("lỗi j đó");
        return lst;
    }
    /// <summary>
    /// Same procedure with pairs taken before three-of-a-kinds and runs. Example 5 5 5 6 7: pair 5
    /// 5 is taken first, and the third 5 then starts the run 5 6 7. After the pair stage no rank
    /// holds two cards, so the three-of-a-kind stage finds nothing here.
    /// </summary>
    public List<OfflineBaseCard> SortCardHard3(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> TempList = new List<OfflineBaseCard>();
        TempList = ReplaceListCard(lst, TempList);
        List<OfflineBaseCard> ResultLst = new List<OfflineBaseCard>();

        List<OfflineBaseCard>[] ThreePair = SelectThreePairsFromListCard(TempList);
        if (ThreePair != null)
            for (int i = 0; i < ThreePair.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = ThreePair[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);

        List<OfflineBaseCard>[] Four = SelectFourCard(TempList);
        if (Four != null)
            for (int i = 0; i < Four.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Four[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);

        List<OfflineBaseCard>[] Double = SelectDoubleCard(TempList);
        if (Double != null)
            for (int i = 0; i < Double.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Double[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        List<OfflineBaseCard>[] Triper = SelectTriperCard(TempList);

        if (Triper != null)
            for (int i = 0; i < Triper.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Triper[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);

        List<OfflineBaseCard>[] Sanh = SelectListSanhFromListCard(TempList);
        if (Sanh != null)
            for (int i = 0; i < Sanh.Length; i++)
            {
                List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
                temp = Sanh[i];
                if (temp != null)
                    for (int j = 0; j < temp.Count; j++)
                    {
                        ResultLst.Add(temp[j]);
                        TempList.Remove(temp[j]);
                    }
            }
        SortCard(TempList);
        for (int i = TempList.Count, j = 0; j < i; j++)
        {
            ResultLst.Add(TempList[0]);
            TempList.Remove(TempList[0]);
        }

        if (TempList.Count == 0)
            return ResultLst;
        else Debug.Log("lỗi j đó");
        return lst;
    }
    /// <summary>
    /// Removes in place and returns the same list object, not a copy.
    /// </summary>
    public List<OfflineBaseCard> RemoveCardTolist(List<OfflineBaseCard> lst, OfflineBaseCard card)
    {
        lst.Remove(card);
        return lst;
    }
    /// <summary>
    /// Matches by Index, not by reference, and edits lst in place. A null listCard leaves lst
    /// unchanged. Because InitializeOfflineCard gives each card a unique Index, each entry of
    /// listCard removes at most one card.
    /// </summary>
    public List<OfflineBaseCard> RemoveListCardTolist(List<OfflineBaseCard> lst, List<OfflineBaseCard> listCard)
    {
        if (listCard == null)
            return lst;
        for (int i = 0; i < listCard.Count; i++)
        {
            for (int j = 0; j < lst.Count; j++)
            {
                if (listCard[i].Index == lst[j].Index)
                    lst.Remove(lst[j]);
            }
        }
        return lst;
    }
    /// <summary>
    /// Scans a copy; when a card's rank has four cards, stores that group and removes it from the
    /// copy so later cards of that rank do not form it again. Three slots suffice for a 13-card
    /// hand, which can hold at most three fours (12 cards); unused slots stay null.
    /// </summary>
    public List<OfflineBaseCard>[] SelectFourCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard>[] Four = new List<OfflineBaseCard>[3];
        int j = 0;
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectListFromRank(temp[i].Rank, temp);
            if (list.Count == 4)
            {
                Four[j] = list;
                RemoveListCardTolist(temp, Four[j]);
                j++;
            }
        }

        return Four;
    }

    /// <summary>
    /// Nothing is removed during the scan, so a four found later overwrites an earlier one; the
    /// result is the last four met in list order, or an empty list when there is none.
    /// </summary>
    public List<OfflineBaseCard> SelectSingleFourCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard> result = new List<OfflineBaseCard>();
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectListFromRank(temp[i].Rank, temp);
            if (list.Count == 4)
            {
                result = list;
            }
        }

        return result;
    }

    /// <summary>
    /// For any rank with at least three cards, takes its three lowest-Index cards; from a four, the
    /// highest-Index card stays behind in the copy. Four slots match the most three-of-a-kinds a
    /// 13-card hand can hold.
    /// </summary>
    public List<OfflineBaseCard>[] SelectTriperCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] Triper = new List<OfflineBaseCard>[4];
        int k = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectListFromRank(temp[i].Rank, temp);
            if (list.Count >= 3)
            {
                Triper[k] = new List<OfflineBaseCard>();
                Triper[k].Add(list[0]);
                Triper[k].Add(list[1]);
                Triper[k].Add(list[2]);
                RemoveListCardTolist(temp, Triper[k]);
                k++;

            }
        }
        return Triper;
    }
    /// <summary>
    /// Nothing is removed from temp, so the same three cards are appended once for each card of
    /// that rank met in the scan: a hand with exactly three 5s gives a list of nine entries.
    /// </summary>
    public List<OfflineBaseCard> SelectSingleTriperCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard> Triper = new List<OfflineBaseCard>();
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectListFromRank(temp[i].Rank, temp);
            if (list.Count >= 3)
            {
                Triper.Add(list[0]);
                Triper.Add(list[1]);
                Triper.Add(list[2]);
            }
        }
        return Triper;
    }
    /// <summary>
    /// Repeats until no rank has two cards left. Each pass takes the first two entries of
    /// SelectSingleDoubleCard, which are the two lowest-Index cards of the first rank met with two
    /// or more cards, then removes them by Index. A four gives two pairs; a three gives one pair
    /// and leaves one card. Seven slots cover the most pairs a 13-card hand can hold, which is six.
    /// </summary>
    public List<OfflineBaseCard>[] SelectDoubleCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] Double = new List<OfflineBaseCard>[7];
        int i = 0;
        while (SelectSingleDoubleCard(temp).Count != 0)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectSingleDoubleCard(temp);
            if (list.Count >= 2)
            {
                Double[i] = new List<OfflineBaseCard>();
                Double[i].Add(list[0]);
                Double[i].Add(list[1]);
                temp = RemoveListCardTolist(temp, Double[i]);
                i++;
            }
        }
        return Double;
    }
    /// <summary>
    /// Nothing is removed from temp, so each card of a qualifying rank appends that rank's first
    /// two cards again: one pair yields four entries, a three yields six. SelectDoubleCard relies
    /// only on the first two entries and on Count being nonzero.
    /// </summary>
    public List<OfflineBaseCard> SelectSingleDoubleCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard> Double = new List<OfflineBaseCard>();
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectListFromRank(temp[i].Rank, temp);
            if (list.Count >= 2)
            {
                Double.Add(list[0]);
                Double.Add(list[1]);
            }
        }
        return Double;
    }
    /// <summary>
    /// Compares Rank strings exactly and sorts the matches by Index, so entries [0] and [1] are the
    /// lowest suits of that rank.
    /// </summary>
    public List<OfflineBaseCard> SelectListFromRank(string rank, List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> Rank = new List<OfflineBaseCard>();
        for (int i = 0; i < lst.Count; i++)
        {
            if ((lst[i].Rank) == rank)
            {
                Rank.Add(lst[i]);
            }
        }
        SortCard(Rank);
        return Rank;
    }

    /// <summary>
    /// Greedy single forward pass: starting at objCard.Point, appends every card whose Point is
    /// exactly one above the last one added, never a Point 12 card. lst must be sorted ascending,
    /// because a card met before its predecessor is missed. Example Points 2, 3, 4, 4: gives 2, 3,
    /// 4 (the second 4 no longer matches). Fewer than three cards returns null.
    /// </summary>
    public List<OfflineBaseCard> SelectSanhFromListCard(OfflineBaseCard objCard, List<OfflineBaseCard> lst)
    {

        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();
        listSanh.Add(objCard);
        int j = objCard.Point;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].Point == j + 1 && lst[i].Point != POINT_CARD[POINT_CARD.Length - 1])
            {
                listSanh.Add(lst[i]);
                j++;
            }
        }
        if (listSanh.Count >= 3)
            return listSanh;
        else
            return null;
    }
    /// <summary>
    /// Same greedy pass, but it succeeds only when the whole forward run has exactly count cards.
    /// Example 3 4 5 6 with count 3: starting from 3 yields four cards and returns null, while
    /// starting from 4 yields 4 5 6.
    /// </summary>
    public List<OfflineBaseCard> SelectSanhFromListCard(OfflineBaseCard objCard, List<OfflineBaseCard> lst, int count)
    {

        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();
        listSanh.Add(objCard);
        int j = objCard.Point;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].Point == j + 1 && lst[i].Point != POINT_CARD[POINT_CARD.Length - 1])
            {
                listSanh.Add(lst[i]);
                j++;
            }
        }
        if (listSanh.Count == count)
            return listSanh;
        else
            return null;
    }

    /// <summary>
    /// Builds a run of exactly count cards that contains objCard. With index 0 the run starts at
    /// objCard; with index n of 1 or more it starts at Point objCard.Point - n + 1. Example:
    /// objCard a 7 (Point 4), count 3, index 2: the search looks for Points 3, 4, 5 and returns 6 7
    /// 8. lst is sorted in place, so callers pass a copy.
    /// </summary>
    public List<OfflineBaseCard> SelectSanhFromListCard(OfflineBaseCard objCard, List<OfflineBaseCard> lst, int count, int index)
    {
        SortCard(lst);

        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();


        int j = objCard.Point - index;
        int k = (objCard.Point - index);
        int m = 0;

        for (int i = 0; i < lst.Count; i++)
        {
            // The match on Index means this loop can only add objCard itself, and only when index
            // is 0, because Point is fixed by Index.
            if (lst[i].Point == k && lst[i].Index == objCard.Index)
            {
                listSanh.Add(lst[i]);
                m++;
                k++;
            }
        }

        for (int i = 0; i < lst.Count; i++)
        {

            if (lst[i].Point == j + 1 && lst[i].Point != POINT_CARD[POINT_CARD.Length - 1])
            {

                // At objCard's own rank only objCard is accepted; other suits of that rank are
                // skipped, so the run always passes through objCard.
                if (lst[i].Point == objCard.Point)
                {
                    if (lst[i].Index == objCard.Index)
                    {
                        if (m >= count)
                        {
                            // Once count cards are collected, jumping j by 12 puts j + 1 above
                            // every Point, which ends further matching without breaking out of the
                            // loop.
                            j = j + POINT_CARD[POINT_CARD.Length - 1];
                        }
                        else
                        {
                            listSanh.Add(lst[i]);
                            m++;
                            j++;
                        }

                    }
                    else
                        continue;

                }
                else if (lst[i].Point != POINT_CARD[POINT_CARD.Length - 1])
                {
                    if (m >= count)
                    {
                        j = j + POINT_CARD[POINT_CARD.Length - 1];
                    }
                    else
                    {
                        listSanh.Add(lst[i]);
                        m++;
                        j++;
                    }

                }


            }

        }
        if (listSanh.Count == count)
            return listSanh;
        else
            return null;
    }
    /// <summary>
    /// After a hit, the run's cards are removed from the copy and i is decremented, so the card now
    /// sitting at the same position is tried next. Example 3 4 5 6 7 8 comes back as one six-card
    /// run, because the greedy pass takes the longest forward run. Unused slots of the four stay
    /// null.
    /// </summary>
    public List<OfflineBaseCard>[] SelectListSanhFromListCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] listSanh = new List<OfflineBaseCard>[4];
        int k = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectSanhFromListCard(temp[i], temp);
            if (list != null)
            {
                listSanh[k] = list;
                RemoveListCardTolist(temp, listSanh[k]);
                k++;
                i--;
            }
        }
        return listSanh;
    }
    /// <summary>
    /// Exact-length variant with the same remove-and-retry loop. Example 3 4 5 6 with count 3: the
    /// start at 3 fails because the run is four long, the start at 4 gives 4 5 6, and 3 is left
    /// over.
    /// </summary>
    public List<OfflineBaseCard>[] SelectListSanhFromListCard(List<OfflineBaseCard> lst, int count)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] listSanh = new List<OfflineBaseCard>[4];
        int k = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectSanhFromListCard(temp[i], temp, count);
            if (list != null)
            {
                listSanh[k] = list;
                RemoveListCardTolist(temp, listSanh[k]);
                k++;
                i--;
            }
        }
        return listSanh;
    }
    /// <summary>
    /// Tries the run that starts at card first, then shifts the start lower by trying index from
    /// count down to 1. Example count 3 with card 7: index 0 gives 7 8 9, index 3 gives 5 6 7, and
    /// index 2 gives 6 7 8. Returns null when none fits. Working on a copy keeps the in-place sort
    /// off the caller's list.
    /// </summary>
    public List<OfflineBaseCard> SelectListSanhFromListCard(List<OfflineBaseCard> lst, int count, OfflineBaseCard card)
    {
        List<OfflineBaseCard> tempFiler = new List<OfflineBaseCard>();
        tempFiler = ReplaceListCard(lst, tempFiler);

        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();
        listSanh = SelectSanhFromListCard(card, tempFiler, count, 0);
        if (listSanh != null)
            return listSanh;
        else
            for (int j = count; j >= 1; j--)
            {
                listSanh = SelectSanhFromListCard(card, tempFiler, count, j);
                if (listSanh != null)
                    return listSanh;
            }

        return listSanh;
    }
    //loc ra 1 sanh duy nhat
    public List<OfflineBaseCard> SelectSingleSanhFromListCard(List<OfflineBaseCard> lst)
    {
        // Nothing is removed, so every start card is tried and the last successful run wins.
        // Example 3 4 5 6: the start at 3 gives all four, the start at 4 gives 4 5 6, and 5 6
        // alone is too short, so 4 5 6 is returned. An empty list, not null, means no run.
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();

        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectSanhFromListCard(temp[i], temp);
            if (list != null)
            {
                listSanh = list;
            }
        }
        return listSanh;
    }
    /// <summary>
    /// Exact-length variant that keeps the last match in scan order. For 3 4 5 6, count 3 returns 4
    /// 5 6 and count 4 returns 3 4 5 6.
    /// </summary>
    public List<OfflineBaseCard> SelectSingleSanhFromListCard(List<OfflineBaseCard> lst, int count)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard> listSanh = new List<OfflineBaseCard>();

        for (int i = 0; i < temp.Count; i++)
        {
            List<OfflineBaseCard> list = new List<OfflineBaseCard>();
            list = SelectSanhFromListCard(temp[i], temp, count);
            if (list != null)
            {
                listSanh = list;
            }
        }
        return listSanh;
    }
    /// <summary>
    /// Looks for runs of consecutive-rank pairs of at least 3 pairs (6 cards). The chain follows
    /// pair order, so the cards are sorted first and SelectDoubleCard yields pairs in ascending
    /// rank. After a hit, the pairs are recomputed from the remaining cards. A miss clears the
    /// current result slot.
    /// </summary>
    public List<OfflineBaseCard>[] SelectThreePairsFromListCard(List<OfflineBaseCard> lst)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        SortCard(temp);
        List<OfflineBaseCard>[] ThreePair = new List<OfflineBaseCard>[6];
        // Two slots, because a 13-card hand can hold at most two chains of three pairs (12 cards).
        List<OfflineBaseCard>[] Result = new List<OfflineBaseCard>[2];
        ThreePair = SelectDoubleCard(temp);
        int k = 0;
        for (int i = 0; i < ThreePair.Length - 1; i++)
        {
            if (ThreePair[i] != null)
            {
                Result[k] = new List<OfflineBaseCard>();

                // l is the Point of the last chained pair; a later pair joins only when its Point
                // is exactly l + 1, so gaps end the chain.
                int l = ThreePair[i][0].Point;
                Result[k].Add(ThreePair[i][0]);
                Result[k].Add(ThreePair[i][1]);
                for (int j = 1; j < ThreePair.Length; j++)
                {
                    if (ThreePair[j] != null && ThreePair[j][0].Point == (l + 1))
                    {

                        Result[k].Add(ThreePair[j][0]);
                        Result[k].Add(ThreePair[j][1]);
                        l++;
                    }

                }
                if (Result[k].Count >= 6)
                {
                    for (int j = Result[k].Count - 1; j >= 0; j--)
                    {
                        temp.Remove(Result[k][j]);
                    }
                    ThreePair = SelectDoubleCard(temp);
                    SortCard(Result[k]);
                    k++;
                }
                else
                {
                    Result[k] = null;

                }
            }
        }
        return Result;
    }

    /// <summary>
    /// count is a card total (6 = three pairs, 8 = four pairs). A list with fewer cards than count
    /// returns two null slots at once.
    /// </summary>
    public List<OfflineBaseCard>[] SelectThreePairsFromListCard(List<OfflineBaseCard> lst, int count)
    {
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();

        temp = ReplaceListCard(lst, temp);

        List<OfflineBaseCard>[] ThreePair = new List<OfflineBaseCard>[6];
        List<OfflineBaseCard>[] Result = new List<OfflineBaseCard>[2];
        if (temp.Count >= count)
        {
            SortCard(temp);
            ThreePair = SelectDoubleCard(temp);
            int k = 0;
            for (int i = 0; i < ThreePair.Length - 1; i++)
            {
                if (ThreePair[i] != null)
                {

                    Result[k] = new List<OfflineBaseCard>();

                    int l = ThreePair[i][0].Point;
                    Result[k].Add(ThreePair[i][0]);
                    Result[k].Add(ThreePair[i][1]);
                    for (int j = 1; j < ThreePair.Length; j++)
                    {
                        if (ThreePair[j] != null && ThreePair[j][0].Point == (l + 1))
                        {
                            // Pairs of Point 12 never join a chain in this overload.
                            if (ThreePair[j][0].Point == POINT_CARD[POINT_CARD.Length - 1])
                                continue;
                            Result[k].Add(ThreePair[j][0]);
                            Result[k].Add(ThreePair[j][1]);
                            l++;
                        }

                    }
                    if (Result[k].Count >= count)
                    {
                        for (int j = Result[k].Count - 1; j >= 0; j--)
                        {
                            temp.Remove(Result[k][j]);
                        }
                        ThreePair = SelectDoubleCard(temp);
                        SortCard(Result[k]);
                        k++;
                    }
                    else
                    {
                        // On a miss, a first result of exactly count cards is kept and only slot k
                        // is reset to an empty list; otherwise both slots are reset to null.
                        if (Result[0].Count == count)
                            Result[k] = new List<OfflineBaseCard>();
                        else
                            Result = new List<OfflineBaseCard>[2];

                    }
                }
            }
        }
        else
            return Result;
        return Result;
    }
    public List<OfflineBaseCard> SelectSingleThreePairsFromListCard(List<OfflineBaseCard> lst)
    {
        // Returns the first chain of exactly six cards, checked in the pair order that
        // SelectDoubleCard gives for lst's order; otherwise an empty list. Example sorted 3 3 4 4
        // 5 5 6 6: the chain from the 3s has eight cards and is rejected, and the chain from the
        // 4s gives 4 4 5 5 6 6.
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] ThreePair = new List<OfflineBaseCard>[6];
        List<OfflineBaseCard> Result = new List<OfflineBaseCard>();
        ThreePair = SelectDoubleCard(temp);
        int k = 0;
        for (int i = 0; i < ThreePair.Length - 1; i++)
        {
            if (ThreePair[i] != null)
            {

                int l = ThreePair[i][0].Point;
                Result.Add(ThreePair[i][0]);
                Result.Add(ThreePair[i][1]);
                for (int j = 1; j < ThreePair.Length; j++)
                {
                    if (ThreePair[j] != null && ThreePair[j][0].Point == (l + 1))
                    {

                        Result.Add(ThreePair[j][0]);
                        Result.Add(ThreePair[j][1]);
                        l++;
                    }

                }
                if (Result.Count == 6)
                {
                    for (int j = Result.Count - 1; j >= 0; j--)
                    {
                        temp.Remove(Result[j]);
                    }
                    ThreePair = SelectDoubleCard(temp);
                    SortCard(Result);
                    k++;
                    break;
                }
                else
                {
                    Result = new List<OfflineBaseCard>();
                }
            }
        }
        return Result;
    }
    public List<OfflineBaseCard> SelectSingleThreePairsFromListCard(List<OfflineBaseCard> lst, int count)
    {
        // Same first-match search with an exact card total of count. For 3 3 4 4 5 5 6 6, count 8
        // returns all eight cards.
        List<OfflineBaseCard> temp = new List<OfflineBaseCard>();
        temp = ReplaceListCard(lst, temp);
        List<OfflineBaseCard>[] ThreePair = new List<OfflineBaseCard>[6];
        List<OfflineBaseCard> Result = new List<OfflineBaseCard>();
        ThreePair = SelectDoubleCard(temp);
        int k = 0;
        for (int i = 0; i < ThreePair.Length - 1; i++)
        {
            if (ThreePair[i] != null)
            {

                int l = ThreePair[i][0].Point;
                Result.Add(ThreePair[i][0]);
                Result.Add(ThreePair[i][1]);
                for (int j = 1; j < ThreePair.Length; j++)
                {
                    if (ThreePair[j] != null && ThreePair[j][0].Point == (l + 1))
                    {

                        Result.Add(ThreePair[j][0]);
                        Result.Add(ThreePair[j][1]);
                        l++;
                    }

                }
                if (Result.Count == count)
                {
                    for (int j = 0; j < Result.Count; j++)
                    {
                        temp.Remove(Result[j]);
                        ThreePair = SelectDoubleCard(temp);
                    }
                    SortCard(Result);
                    k++;
                    break;
                }
                else
                {
                    Result = new List<OfflineBaseCard>();
                }
            }
        }
        return Result;
    }
    /// <summary>
    /// Exchange sort in place, ascending by Index. Because Index = rank * 4 + suit, this orders by
    /// rank and then by suit. Returns the same list; a null or empty list is returned unchanged.
    /// </summary>
    public List<OfflineBaseCard> SortCard(List<OfflineBaseCard> lst)
    {
        if (lst != null && lst.Count != 0)

            for (int i = 0; i < lst.Count - 1; i++)
            {

                for (int j = i + 1; j < lst.Count; j++)
                {
                    if (lst[i].Index > lst[j].Index)
                    {
                        OfflineBaseCard temp = lst[i];
                        lst[i] = lst[j];
                        lst[j] = temp;
                    }
                }
            }
        return lst;
    }
    /// <summary>
    /// Same in-place ascending exchange sort for integers; returns the list it was given.
    /// </summary>
    public List<int> Sort(List<int> lst)
    {
        for (int i = 0; i < lst.Count - 1; i++)
        {

            for (int j = i + 1; j < lst.Count; j++)
            {
                if (lst[i] > lst[j])
                {
                    int temp = lst[i];
                    lst[i] = lst[j];
                    lst[j] = temp;
                }
            }
        }
        return lst;
    }

    /// <summary>
    /// Deals by position mod 4: cards 0, 4, 8 and so on go to player 0, cards 1, 5, 9 to player 1,
    /// and so on, so 52 cards give 13 each. Needs at least four players with non-null hands, and it
    /// appends without clearing.
    /// </summary>
    public void GiveOutOffineCard(List<OfflineBaseCard> listCard, List<Player> listPlayer)
    {
        for (int i = 0; i < listCard.Count; i++)
        {
            switch (i % 4)
            {
                case 0:
                    listPlayer[0].ListCardInHand.Add(listCard[i]);
                    break;
                case 1:
                    listPlayer[1].ListCardInHand.Add(listCard[i]);
                    break;
                case 2:
                    listPlayer[2].ListCardInHand.Add(listCard[i]);
                    break;
                case 3:
                    listPlayer[3].ListCardInHand.Add(listCard[i]);
                    break;
                default:
                    break;
            }
        }

    }
    /// <summary>
    /// Fisher-Yates shuffle in place. The int overload of Random.Range excludes its maximum, so
    /// Range(0, n + 1) picks any slot from 0 to n, including the slot being filled.
    /// </summary>
    public void RandomCard(List<OfflineBaseCard> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = UnityEngine.Random.Range(0, n + 1);
            OfflineBaseCard value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
    /// <summary>
    /// Makes 13 ranks by 4 suits = 52 cards, with Index = i * 4 + j and Point = i. Example: "A" (i
    /// 11) with "h" (j 3) gives Index 47, Point 11 and Name "Ah". Replaces _ListCard with the new
    /// list.
    /// </summary>
    public List<OfflineBaseCard> InitializeOfflineCard()
    {
        int count = 0;
        _ListCard = new List<OfflineBaseCard>();
        for (int i = 0; i < RANK_SYMBOLS.Length; i++)
        {
            for (int j = 0; j < SUIT_SYMBOLS.Length; j++)
            {
                OfflineBaseCard card = new OfflineBaseCard();
                card.Index = count;
                card.Name = RANK_SYMBOLS[i] + SUIT_SYMBOLS[j];
                card.Point = POINT_CARD[i];
                card.Rank = RANK_SYMBOLS[i];
                card.Suit = SUIT_SYMBOLS[j];
                _ListCard.Add(card);
                count++;
            }
        }
        return _ListCard;
    }

}
