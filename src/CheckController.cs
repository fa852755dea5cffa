/*
 * Classifies card plays into EventID values, compares plays, picks plays for a computer hand, and
 * checks which plays can cut which. Most methods follow the same path. The hand goes through
 * InitializeCard.instance.ReplaceListCard, and the result is lstTemp. Card groups are then found
 * with the InitializeCard Select* helpers, and SortCard reorders the cards between steps. A card's
 * rank comes from its Index, and Point 12 marks the cards classified as pigs. Callers reach this
 * class through the static instance. That field is set in Start, and InitializeCard.instance must
 * already exist before any of these methods run.
 */
using UnityEngine;
using System.Collections.Generic;
public class CheckController : MonoBehaviour
{
	/// <summary>
	/// Shared access point for other scripts. It stays null until some CheckController has run
	/// Start, so reading it earlier returns null.
	/// </summary>
	public static CheckController instance;
	public List<OfflineBaseCard> _ListCard;
	public Room _RoomPlay;
	public List<Player> _listPlayer;

	/// <summary>
	/// The singleton is claimed in Start, not Awake. Another script's Awake, or a Start that Unity
	/// runs earlier, can still see instance as null.
	/// </summary>
	void Start()
	{
		_MakeInstance ();
	}

	/// <summary>
	/// Only the first CheckController to reach this keeps the slot. A second one in the scene
	/// leaves instance pointing at the first, and the second object stays alive.
	/// </summary>
	void _MakeInstance()
	{
		if (instance == null) 
		{
			instance = this;
		}
	}

	#region Check Card

	/// <summary>
	/// Returns true when cardSecond outranks cardFirst by Index. For example, cardFirst Index 5 and
	/// cardSecond Index 9 give true. Equal indexes or 9 against 5 give false, so a tie never counts
	/// as higher.
	/// </summary>
	public bool CheckCardHigher(OfflineBaseCard cardFirst, OfflineBaseCard  cardSecond)
	{
		if (cardFirst.Index < cardSecond.Index) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	/// <summary>
	/// True only when both lists have the same count and the second list's last card has the
	/// greater Index. For example, after sorting, {8,9} against {20,21} compares 9 with 21 and
	/// gives true. The caller's own lists go to SortCard, so any reordering it does shows up in the
	/// caller's lists. The result also depends on the card SortCard leaves last. Two empty lists
	/// pass the count test and then read index -1, which throws ArgumentOutOfRangeException.
	/// </summary>
	public bool CheckListCardHigher(List<OfflineBaseCard> listCardFirst, List<OfflineBaseCard> listCardSecond)
	{
		if (listCardFirst != null && listCardSecond != null) {
			InitializeCard.instance.SortCard(listCardFirst);
			InitializeCard.instance.SortCard(listCardSecond);
			if (listCardFirst.Count == listCardSecond.Count && listCardFirst [listCardFirst.Count - 1].Index < listCardSecond [listCardSecond.Count - 1].Index) 
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans lst in its current order and returns the first card that CheckCardHigher says beats
	/// cardFirst, so the list order decides which winning card is chosen. For example, with lst
	/// ordered by Index 3, 14, 30 and cardFirst Index 10, the scan returns 14. It returns null when
	/// no card is higher or lst is empty.
	/// </summary>
	public OfflineBaseCard SuggestCard(List<OfflineBaseCard> lst, OfflineBaseCard cardFirst)
	{
		for (int i = 0; i < lst.Count; i++) 
		{
			if (CheckCardHigher (cardFirst, lst [i])) 
			{
				return lst [i];
			}
		}
		return null;
	}

	/// <summary>
	/// Picks a single card while trying to keep combinations intact. Groups are removed in a fixed
	/// order: pair runs, fours, straights, triples, then pairs. Only the cards left after that are
	/// offered to SuggestCard. Because of the order, a card that could belong to both a straight
	/// and a pair is spent on the straight first. The pair step never sees that card again.
	/// </summary>
	public OfflineBaseCard SuggestCardHard(List<OfflineBaseCard> lst, OfflineBaseCard cardFirst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();

		// Every removal below edits the list returned here. The later Select* calls therefore only
		// see cards that no earlier group claimed.
		lstTemp = InitializeCard.instance.ReplaceListCard(lst,lstTemp);
		// The selector can return null or an array with null slots. Both cases are skipped, so a
		// step that finds nothing leaves lstTemp unchanged.
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null) 
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						// List.Remove drops the first element equal to the group's card and does
						// nothing if none is present. A card shared by two groups from the same
						// call is therefore removed only once.
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		// The list is sorted again after every removal pass, so each selector receives the
		// remaining cards in SortCard's order.
		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		// Straights are taken out before triples and pairs. A hand holding 5-6-7 plus a second 6
		// gives up the straight cards first, and the spare 6 stays behind as a single.
		List<OfflineBaseCard>[] lstD1  = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);
		if (lstD1 != null) 
		{
			for (int i = 0; i < lstD1.Length; i++) 
			{
				List<OfflineBaseCard> lstE = new List<OfflineBaseCard>();
				lstE = lstD1 [i];
				if (lstE != null)
				{
					for (int j = 0; j < lstE.Count; j++) 
					{
						lstTemp.Remove (lstE [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			for (int i = 0; i < lstE1.Length; i++) 
			{
				List<OfflineBaseCard> lstF = new List<OfflineBaseCard>();
				lstF = lstE1 [i];
				if (lstF != null)
				{
					for (int j = 0; j < lstF.Count; j++) 
					{
						lstTemp.Remove (lstF [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		// Pairs are the last group removed. Whatever survives this pass was in no pair run, four,
		// straight, triple or pair.
		List<OfflineBaseCard>[] lstF1 = InitializeCard.instance.SelectDoubleCard (lstTemp);
		if (lstF1 != null) 
		{
			for (int i = 0; i < lstF1.Length; i++)
			{
				List<OfflineBaseCard> lstG = new List<OfflineBaseCard>();
				lstG = lstF1 [i];
				if (lstG != null)
				{
					for (int j = 0; j < lstG.Count; j++) 
					{
						lstTemp.Remove (lstG [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);

		// The search only covers leftover singles. When every card sits in some group, this
		// returns null even if a grouped card could beat cardFirst.
		return SuggestCard (lstTemp, cardFirst);
	}

	/// <summary>
	/// Finds a play of the same type as ListFirst that beats it. ListFirst is classified with
	/// CheckCardInEventID. Candidates of that type are drawn from the hand, and the first one that
	/// CheckListCardHigher approves is returned. The result is an empty list, never null, when
	/// nothing qualifies. Types without a branch also give an empty list. These include DoublePig
	/// and TriplePig, which fall through the switch, and the cases that only break.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> ListFirst)
	{
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		// The selector is called again for the loop bound, the test and the assignment. All three
		// rely on it giving the same array for the same list.
		switch (CheckCardInEventID (ListFirst))
		{
		case EventID.None:
			break;
		case EventID.Single:
		case EventID.CardPig:
			// Single cards are chosen from lst itself rather than lstTemp, and a pig counts as a
			// single here. A higher pig is found the same way as any higher card.
			if (SuggestCard (lst, ListFirst [0]) != null) {
				Return.Add (SuggestCard (lst, ListFirst [0]));
			}
			break;
		case EventID.DoubleCard:
			for (int i = 0; i < InitializeCard.instance.SelectDoubleCard (lst).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectDoubleCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectDoubleCard (lstTemp)[i];
					// This break only leaves the for loop. The case's own break then ends the
					// switch, so the first qualifying pair, in the selector's order, is returned.
					break;
				}
			}
			break;
		case EventID.TripleCard:
			for (int i = 0; i < InitializeCard.instance.SelectTriperCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectTriperCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectTriperCard(lstTemp)[i];
					break;
				}
			}
			break;
		case EventID.FourCard:
			for (int i = 0; i < InitializeCard.instance.SelectFourCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectFourCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectFourCard(lstTemp)[i];
					break;
				}
			}
			break;
		// The second argument is the straight's card count. ThreeStraight asks for 3-card
		// straights and TwelveStraight for 12-card ones, and each branch is matched only against
		// straights of its own length.
		case EventID.ThreeStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 3).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3)[i];
					break;
				}
			}
			break;
		case EventID.FourStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 4).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4)[i];
					break;
				}
			}
			break;
		case EventID.FiveStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 5).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5)[i];
					break;
				}
			}
			break;
		case EventID.SixStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 6).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6)[i];
					break;
				}
			}
			break;
		case EventID.SevenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 7).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7)[i];
					break;
				}
			}
			break;
		case EventID.EightStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 8).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8)[i];
					break;
				}
			}
			break;
		case EventID.NineStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 9).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9)[i];
					break;
				}
			}
			break;
		case EventID.TenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 10).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10)[i];
					break;
				}
			}
			break;
		case EventID.ElevenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 11).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11)[i];
					break;
				}
			}
			break;
		case EventID.TwelveStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 12).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12)[i];
					break;
				}
			}
			break;
		// Pair runs are requested by total card count: 6 cards for three consecutive pairs and 8
		// for four.
		case EventID.ThreeDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,6) [i])) 
				{
					Return = InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,6)[i];
					break;
				}
			}
			break;
		case EventID.FourDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,8) [i])) 
				{
					Return = InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,8)[i];
					break;
				}
			}
			break;
		// Longer pair runs and SameSame have no suggestion, so the caller receives the empty
		// Return.
		case EventID.FiveDoubleCardStraight:
			break;
		case EventID.SixDoubleCardStraight:
			break;
		case EventID.SameSame:
			break;
		}

		return Return;
	}
		
	/// <summary>
	/// Works like the two-argument overload, but a candidate only counts if one of its cards has
	/// the same Index as card. Singles and pigs produce no suggestion here. For pairs, triples,
	/// fours and pair runs, the inner break only leaves the card scan and the outer loop keeps
	/// going. As a result, the last qualifying group in the selector's order ends up in Return, not
	/// the first.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> ListFirst, OfflineBaseCard card)
	{
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard>();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		switch (CheckCardInEventID (ListFirst))
		{
		case EventID.None:
			break;
		case EventID.Single:
		case EventID.CardPig:
			break;
		case EventID.DoubleCard:
			for (int i = 0; i < InitializeCard.instance.SelectDoubleCard (lst).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectDoubleCard(lstTemp) [i])) 
				{
					for (int j = 0; j < InitializeCard.instance.SelectDoubleCard (lstTemp)[i].Count; j++) 
					{
						// The match is by Index alone, so a group holding any card of that exact
						// Index qualifies. The rank test above still has to pass first.
						if (InitializeCard.instance.SelectDoubleCard (lstTemp) [i] [j].Index == card.Index) 
						{
							Return = InitializeCard.instance.SelectDoubleCard (lstTemp)[i];
							break;
						}
					}
				}
			}
			break;
		case EventID.TripleCard:
			for (int i = 0; i < InitializeCard.instance.SelectTriperCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectTriperCard(lstTemp) [i])) 
				{
					for (int j = 0; j < InitializeCard.instance.SelectTriperCard (lstTemp)[i].Count; j++) 
					{
						if (InitializeCard.instance.SelectTriperCard (lstTemp) [i] [j].Index == card.Index) 
						{
							Return = InitializeCard.instance.SelectTriperCard (lstTemp)[i];
							break;
						}
					}
				}
			}
			break;
		case EventID.FourCard:
			for (int i = 0; i < InitializeCard.instance.SelectFourCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectFourCard(lstTemp) [i])) 
				{
					for (int j = 0; j < InitializeCard.instance.SelectFourCard (lstTemp)[i].Count; j++) 
					{
						if (InitializeCard.instance.SelectFourCard (lstTemp) [i] [j].Index == card.Index) 
						{
							Return = InitializeCard.instance.SelectFourCard (lstTemp)[i];
							break;
						}
					}
				}
			}
			break;
		case EventID.ThreeStraight:
			// The card-taking selector returns one straight of the given length rather than an
			// array. It is checked for being higher and then fetched again for the result.
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3,card);
			}
			break;
		case EventID.FourStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4,card);
			}
			break;
		case EventID.FiveStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5,card);
			}
			break;
		case EventID.SixStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6,card);
			}
			break;
		case EventID.SevenStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7,card);
			}
			break;
		case EventID.EightStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8,card);
			}
			break;
		case EventID.NineStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9,card);
			}
			break;
		case EventID.TenStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10,card);
			}
			break;
		case EventID.ElevenStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11,card);
			}
			break;
		case EventID.TwelveStraight:
			if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12,card))) 
			{
				Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12,card);
			}
			break;
		// Pair runs use the same 6 and 8 card counts as the overload above, with the extra
		// requirement that card be inside the run.
		case EventID.ThreeDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,6) [i])) 
				{
					for (int j = 0; j < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6)[i].Count; j++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6) [i] [j].Index == card.Index) 
						{
							Return = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6)[i];
							break;
						}
					}
				}
			}
			break;
		case EventID.FourDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,8) [i])) 
				{
					for (int j = 0; j < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8)[i].Count; j++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8) [i] [j].Index == card.Index) 
						{
							Return = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8)[i];
							break;
						}
					}
				}
			}
			break;
		case EventID.FiveDoubleCardStraight:
			break;
		case EventID.SixDoubleCardStraight:
			break;
		case EventID.SameSame:
			break;
		}

		return Return;
	}

	/// <summary>
	/// Looks for the longest straight that contains card. Lengths 3 through 12 are tried in rising
	/// order, and each non-null result replaces the previous one. For example, if straights of 3, 4
	/// and 5 cards all include card, the 5-card one is returned. No rank comparison is made, and
	/// the result is an empty list when no straight of any length includes card.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCard(List<OfflineBaseCard> lst, OfflineBaseCard card)
	{
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard>();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);

		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11,card);
		}
		if (InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12,card) != null) 
		{
			Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12,card);
		}

		return Return;
	}
		
	/// <summary>
	/// Same as the two-argument overload, except for how singles are chosen. With isAttack true,
	/// any card in the hand may answer a single. With false, only cards left over after
	/// SuggestCardHard removes every group are considered, so combinations stay intact.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> ListFirst,bool isAttack)
	{
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard>();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		switch (CheckCardInEventID (ListFirst))
		{
		case EventID.None:
			break;
		case EventID.Single:
		case EventID.CardPig:
			if (isAttack) {
				if (SuggestCard (lst, ListFirst [0]) != null)
				{
					Return.Add (SuggestCard (lst, ListFirst [0]));
				}
			} else 
			{
				// SuggestCardHard is run twice, once for the test and once for the value. Both
				// runs start from lst and repeat the whole removal sequence.
				if (SuggestCardHard(lst, ListFirst [0]) != null)
				{
					Return.Add (SuggestCardHard(lst, ListFirst [0]));
				}
			}
			break;
		case EventID.DoubleCard:
			// The other cases match the two-argument overload one for one, so a change to one
			// type's search usually needs making in both methods.
			for (int i = 0; i < InitializeCard.instance.SelectDoubleCard (lst).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectDoubleCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectDoubleCard (lstTemp)[i];
					break;
				}
			}
			break;
		case EventID.TripleCard:
			for (int i = 0; i < InitializeCard.instance.SelectTriperCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectTriperCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectTriperCard(lstTemp)[i];
					break;
				}
			}
			break;
		case EventID.FourCard:
			for (int i = 0; i < InitializeCard.instance.SelectFourCard (lstTemp).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectFourCard(lstTemp) [i])) 
				{
					Return = InitializeCard.instance.SelectFourCard(lstTemp)[i];
					break;
				}
			}
			break;
		case EventID.ThreeStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 3).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,3)[i];
					break;
				}
			}
			break;
		case EventID.FourStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 4).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,4)[i];
					break;
				}
			}
			break;
		case EventID.FiveStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 5).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,5)[i];
					break;
				}
			}
			break;
		case EventID.SixStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 6).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,6)[i];
					break;
				}
			}
			break;
		case EventID.SevenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 7).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,7)[i];
					break;
				}
			}
			break;
		case EventID.EightStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 8).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,8)[i];
					break;
				}
			}
			break;
		case EventID.NineStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 9).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,9)[i];
					break;
				}
			}
			break;
		case EventID.TenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 10).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,10)[i];
					break;
				}
			}
			break;
		case EventID.ElevenStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 11).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,11)[i];
					break;
				}
			}
			break;
		case EventID.TwelveStraight:
			for (int i = 0; i < InitializeCard.instance.SelectListSanhFromListCard (lstTemp, 12).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12) [i])) 
				{
					Return = InitializeCard.instance.SelectListSanhFromListCard(lstTemp,12)[i];
					break;
				}
			}
			break;
		case EventID.ThreeDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 6).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,6) [i])) 
				{
					Return = InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,6)[i];
					break;
				}
			}
			break;
		case EventID.FourDoubleCardStraight:
			for (int i = 0; i < InitializeCard.instance.SelectThreePairsFromListCard (lstTemp, 8).Length; i++) 
			{
				if (CheckListCardHigher (ListFirst, InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,8) [i])) 
				{
					Return = InitializeCard.instance.SelectThreePairsFromListCard(lstTemp,8)[i];
					break;
				}
			}
			break;
		case EventID.FiveDoubleCardStraight:
			break;
		case EventID.SixDoubleCardStraight:
			break;
		case EventID.SameSame:
			break;
		}

		return Return;
	}

	/// <summary>
	/// Chooses a lone card to lead with. It removes every group in the same order as
	/// SuggestCardHard and returns the first leftover after sorting, wrapped in a one-element list.
	/// Unlike the SuggestListCard overloads, this returns null when every card belongs to a group,
	/// so callers must test for null rather than for an empty list.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCardPlayFirstTurnType1(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null)
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstD1  = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);
		if (lstD1 != null) 
		{
			for (int i = 0; i < lstD1.Length; i++) 
			{
				List<OfflineBaseCard> lstE = new List<OfflineBaseCard>();
				lstE = lstD1 [i];
				if (lstE != null)
				{
					for (int j = 0; j < lstE.Count; j++) 
					{
						lstTemp.Remove (lstE [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			for (int i = 0; i < lstE1.Length; i++) 
			{
				List<OfflineBaseCard> lstF = new List<OfflineBaseCard>();
				lstF = lstE1 [i];
				if (lstF != null)
				{
					for (int j = 0; j < lstF.Count; j++) 
					{
						lstTemp.Remove (lstF [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstF1 = InitializeCard.instance.SelectDoubleCard (lstTemp);
		if (lstF1 != null) 
		{
			for (int i = 0; i < lstF1.Length; i++)
			{
				List<OfflineBaseCard> lstG = new List<OfflineBaseCard>();
				lstG = lstF1 [i];
				if (lstG != null)
				{
					for (int j = 0; j < lstG.Count; j++) 
					{
						lstTemp.Remove (lstG [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		if (lstTemp.Count > 0) 
		{
			List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
			// Which card comes first depends on SortCard's order. No comparison against another
			// play is made at this point.
			Return.Add (lstTemp [0]);
			return Return;
		}
		return null;
	}

	/// <summary>
	/// Leads with a pair while keeping larger groups intact. Pair runs, fours, straights and
	/// triples are removed first, and the first pair the selector finds among the remaining cards
	/// is returned. Null is returned when the array is empty.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCardPlayFirstTurnType2(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null)
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstD1  = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);
		if (lstD1 != null) 
		{
			for (int i = 0; i < lstD1.Length; i++) 
			{
				List<OfflineBaseCard> lstE = new List<OfflineBaseCard>();
				lstE = lstD1 [i];
				if (lstE != null)
				{
					for (int j = 0; j < lstE.Count; j++) 
					{
						lstTemp.Remove (lstE [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			for (int i = 0; i < lstE1.Length; i++) 
			{
				List<OfflineBaseCard> lstF = new List<OfflineBaseCard>();
				lstF = lstE1 [i];
				if (lstF != null)
				{
					for (int j = 0; j < lstF.Count; j++) 
					{
						lstTemp.Remove (lstF [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstF1 = InitializeCard.instance.SelectDoubleCard (lstTemp);
		// This step tests Length rather than null. The array is assumed to exist, and slot 0 is
		// returned as it stands, so a null slot reaches the caller as null too.
		if (lstF1.Length > 0) 
		{
			Return = lstF1 [0];
			return Return;
		}
		return null;
	}
		

	/// <summary>
	/// Leads with a straight. Before searching for straights, only pair runs, fours and triples are
	/// removed, and pairs are left in. A card that also forms a pair can therefore still end up
	/// inside the returned straight.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCardPlayFirstTurnType3(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null) 
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
			
		// Triples are removed before the straight search, so a card that forms a triple is never
		// offered inside the straight.
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			for (int i = 0; i < lstE1.Length; i++) 
			{
				List<OfflineBaseCard> lstF = new List<OfflineBaseCard>();
				lstF = lstE1 [i];
				if (lstF != null)
				{
					for (int j = 0; j < lstF.Count; j++) 
					{
						lstTemp.Remove (lstF [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstF1 = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);

		// Slot 0 is read without checking the array's length. If that slot is null, the method
		// returns null.
		if (lstF1 [0] != null) 
		{
			Return = lstF1 [0];
			return Return;
		}

		return null;
	}

	/// <summary>
	/// Leads with a triple after removing pair runs, fours and straights. Cards spent on a straight
	/// are not available to form a triple.
	/// </summary>
	public List<OfflineBaseCard> SuggestListCardPlayFirstTurnType4(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard> ();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		List<OfflineBaseCard> Return = new List<OfflineBaseCard> ();
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null)
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstD1  = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);
		if (lstD1 != null) 
		{
			for (int i = 0; i < lstD1.Length; i++) 
			{
				List<OfflineBaseCard> lstE = new List<OfflineBaseCard>();
				lstE = lstD1 [i];
				if (lstE != null)
				{
					for (int j = 0; j < lstE.Count; j++) 
					{
						lstTemp.Remove (lstE [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			// The first slot of a non-null array is returned even when that slot is null, and
			// callers see null in both cases.
			Return = lstE1 [0];
			return Return;
		}
		return null;
	}

	/// <summary>
	/// Classifies a play by its card count first, then by shape. With 3 cards, a triple is tried
	/// before a straight. With 6, 8, 10 and 12 cards, a straight is tried before a pair run, so a
	/// set that matches both is reported as the straight. Counts of 0, 13 or more, and shapes that
	/// fail every test, give None. For example, four cards sharing one Point return FourCard, and a
	/// single card with Point 12 returns CardPig.
	/// </summary>
	public EventID CheckCardInEventID(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard>();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		// The cards are sorted before any test, so the Select helpers see them in SortCard's
		// order.
		InitializeCard.instance.SortCard (lstTemp);
		if (lstTemp != null) {
			switch (lstTemp.Count) 
			{
			case 1:
				{
					if ((lstTemp [0].Point == 12))
					{
						return EventID.CardPig;
					}
					else
					{
						return EventID.Single;
					}
				}
			case 2:
				{
					if (InitializeCard.instance.SelectSingleDoubleCard (lstTemp).Count > 0)
					{
						// The pig test for pairs and triples reads lst[0] from the caller's list,
						// not the sorted copy.
						if (lst [0].Point == 12)
						{
							return EventID.DoublePig;
						}
						else
						{
							return EventID.DoubleCard;
						}
					}
					break;
				}
			case 3:
				{
					if (InitializeCard.instance.SelectSingleTriperCard (lstTemp).Count > 0) 
					{
						if (lst[0].Point == 12)
						{
							return EventID.TriplePig;
						}
						else
						{
							return EventID.TripleCard;
						}
					} 
					else if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 3).Count > 0) 
					{
						return EventID.ThreeStraight;
					}
					break;
				}
			case 4:
				{
					if (InitializeCard.instance.SelectSingleFourCard (lstTemp).Count > 0) 
					{
						return EventID.FourCard;
					} 
					else if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 4).Count > 0) 
					{
						return EventID.FourStraight;
					}
					break;
				}
			case 5:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 5).Count > 0) 
					{
						return EventID.FiveStraight;
					}
					break;
				}
			case 6:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 6).Count > 0) 
					{
						return EventID.SixStraight;
					}
					// Pair runs are tested on the caller's list, and slot 0 must exist in the
					// returned array for this read to work.
					if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0] != null) 
					{
						return EventID.ThreeDoubleCardStraight;
					}
					break;
				}
			case 7:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 7).Count > 0)
					{
						return EventID.SevenStraight;
					}
					break;
				}
			case 8:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 8).Count > 0) 
					{
						return EventID.EightStraight;
					}
					if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null) 
					{
						return EventID.FourDoubleCardStraight;
					}
					break;
				}
			case 9:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 9).Count > 0) 
					{
						return EventID.NineStraight;
					}
					break;
				}
			case 10:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 10).Count > 0)
					{
						return EventID.TenStraight;
					}
					if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 10)[0] != null) 
					{
						return EventID.FiveDoubleCardStraight;
					}
					break;
				}
			case 11:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 11).Count > 0) 
					{
						return EventID.ElevenStraight;
					}
					break;
				}
			case 12:
				{
					if (InitializeCard.instance.SelectSingleSanhFromListCard (lstTemp, 12).Count > 0) 
					{
						return EventID.TwelveStraight;
					}
					if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 12)[0] != null) 
					{
						return EventID.SixDoubleCardStraight;
					}
					// The 12-card colour test counts SUIT_SYMBOLS 0 and 1 together and
					// SUIT_SYMBOLS 2 and 3 together. SameSame needs all 12 cards in one of the two
					// groups, so a hand split 11 and 1 stays None.
					int num_club = 0;
					int num_diamond = 0;
					for (int i = 0; i < lst.Count; i++) 
					{
						if (lst [i].Suit == InitializeCard.SUIT_SYMBOLS [0]||lst[i].Suit == InitializeCard.SUIT_SYMBOLS [1])
						{
							num_club++;
						} 
						if (lst [i].Suit == InitializeCard.SUIT_SYMBOLS [2] || lst [i].Suit == InitializeCard.SUIT_SYMBOLS [3]) 
						{
							num_diamond++;
						}
					}
					if (num_diamond == 12 || num_club == 12) 
					{
						return EventID.SameSame;
					}
					break;
				}
			}
		}
		return EventID.None;
	}
		

	/// <summary>
	/// True for a dealt hand that wins outright: six pairs, four pigs, five consecutive pairs, a
	/// 12-card straight starting at Point 0, or at least twelve cards of one colour group.
	/// </summary>
	public bool CheckToiTrang(List<OfflineBaseCard> lst)
	{
		// Slot 5 holds the sixth pair, and reading it assumes the returned array has at least six
		// slots.
		if (InitializeCard.instance.SelectDoubleCard (lst) [5] != null)
			return true;
		for (int i = 0; i < InitializeCard.instance.SelectFourCard (lst).Length; i++) 
		{
			if (InitializeCard.instance.SelectFourCard (lst) [i] != null) {
				// Each four found is checked by the Point of its first card, and a Point of 12
				// returns true at once.
				if (InitializeCard.instance.SelectFourCard (lst) [i] [0].Point == 12)
					return true;
			}
		}
		if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 10) [0] != null)
		{
			// A run of five pairs must also hold at least 10 cards before it counts.
			if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 10) [0].Count >= 10)
				return true;
		}
		if (InitializeCard.instance.SelectListSanhFromListCard (lst, 12)[0] != null) 
		{
			// The 12-card straight must begin at Point 0. For example, a straight running from
			// Point 0 to Point 11 qualifies, but one starting at Point 1 does not.
			if (InitializeCard.instance.SelectListSanhFromListCard (lst, 12) [0] [0].Point == 0) 
			{
				return true;
			}
		}
		// The same colour groups as in CheckCardInEventID are used, but with a threshold of at
		// least 12 rather than exactly 12. A 13-card hand with 12 cards from suits 0 and 1 plus
		// one other card still returns true.
		int num_club = 0;
		int num_diamond = 0;
		for (int i = 0; i < lst.Count; i++) 
		{
			if (lst [i].Suit == InitializeCard.SUIT_SYMBOLS [0]||lst[i].Suit == InitializeCard.SUIT_SYMBOLS [1])
			{
				num_club++;
			} 
			if (lst [i].Suit == InitializeCard.SUIT_SYMBOLS [2] || lst [i].Suit == InitializeCard.SUIT_SYMBOLS [3]) 
			{
				num_diamond++;
			}
		}
		if (num_diamond >= 12 || num_club >= 12) 
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// True only when lst holds exactly 13 cards, so both 12 and 14 give false.
	/// </summary>
	public bool CheckFireFainting(List<OfflineBaseCard> lst)
	{
		if (lst.Count == 13)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true at the first card with Point 12, and false for an empty list.
	/// </summary>
	public bool CheckStillPigInGameOver(List<OfflineBaseCard> lst)
	{
		for (int i = 0; i < lst.Count; i++) 
		{
			if (lst [i].Point == 12)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when listFirst is a set that some other play can cut: a single pig, a pig pair or
	/// triple, a four, three consecutive pairs or four consecutive pairs.
	/// </summary>
	public bool CheckAbleBlockListCard(List<OfflineBaseCard> lst)
	{
		// A lone pig is accepted on its Point, without going through the classifier.
		if (lst.Count == 1 && lst[0].Point == 12)
		{
			return true;
		}
		// Each test below reclassifies lst from scratch. An empty list is classified as None,
		// which fails every test and returns false.
		if (CheckCardInEventID (lst) == EventID.DoublePig && lst [0].Point == 12) 
		{
			return true;
		}
		if (CheckCardInEventID (lst) == EventID.TriplePig && lst [0].Point == 12) 
		{
			return true;
		}
		if (CheckCardInEventID (lst) == EventID.ThreeDoubleCardStraight)
		{
			return true;
		}
		if (CheckCardInEventID (lst) == EventID.FourCard)
		{
			return true;
		}
		if (CheckCardInEventID (lst) == EventID.FourDoubleCardStraight) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns a group from lst that cuts listFirst, or null. Candidates are tried in a fixed
	/// priority order, so the most powerful cut the hand holds is offered first. For a lone pig,
	/// the order is an 8-card pair run, then a four, then a 6-card pair run, and finally a higher
	/// pig from SuggestListCard. Pig pairs accept only the first two of these, while pig triples
	/// and fours accept only the 8-card run.
	/// </summary>
	public List<OfflineBaseCard> CheckBlockCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> listFirst)
	{
		if (CheckAbleBlockListCard (listFirst)) 
		{
			EventID event_id = EventID.None;
			event_id = CheckCardInEventID (listFirst);
			switch (event_id) 
			{
			case EventID.None:
				break;
			case EventID.Single:
				break;
			case EventID.CardPig:
				// Against a single pig, the pair run and four are returned without a rank check,
				// since any of them cuts.
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
				}
				if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					return InitializeCard.instance.SelectSingleFourCard (lst);
				}
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0] != null)
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0];
				}
				// A higher single pig is the last resort. SuggestListCard matches it against
				// listFirst by Index.
				if (SuggestListCard (lst, listFirst).Count > 0)
				{
					return SuggestListCard (lst, listFirst);
				}
				break;
			case EventID.DoublePig:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
				}
				if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					return InitializeCard.instance.SelectSingleFourCard (lst);
				}
				break;
			case EventID.TriplePig:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
				}
				break;
			case EventID.DoubleCard:
				break;
			case EventID.TripleCard:
				break;
			case EventID.FourCard:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null) 
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
				}
				break;
			case EventID.ThreeStraight:
				break;
			case EventID.FourStraight:
				break;
			case EventID.FiveStraight:
				break;
			case EventID.SixStraight:
				break;
			case EventID.SevenStraight:
				break;
			case EventID.EightStraight:
				break;
			case EventID.NineStraight:
				break;
			case EventID.TenStraight:
				break;
			case EventID.ElevenStraight:
				break;
			case EventID.TwelveStraight:
				break;
			case EventID.ThreeDoubleCardStraight:
				// Against a three-pair run, a longer run always cuts. A run of equal length must
				// rank higher, and a four is used only when neither run applies.
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
				} 
				else if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0] != null && CheckListCardHigher (listFirst, InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0]))
				{
					return InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0];
				} 
				else if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					return InitializeCard.instance.SelectSingleFourCard (lst);
				}
				break;
			case EventID.FourDoubleCardStraight:
				break;
			case EventID.FiveDoubleCardStraight:
				break;
			case EventID.SixDoubleCardStraight:
				break;
			case EventID.SameSame:
				break;
			}
		}
		return null;
	}

	/// <summary>
	/// Same priorities as the two-argument CheckBlockCard, but the offered group must contain a
	/// card with card's Index. The branches are else-if. Once a kind exists in the hand, only that
	/// kind is searched for card. For example, against a lone pig, a hand with an 8-card pair run
	/// that lacks card returns null, even if a four containing card is also held.
	/// </summary>
	public List<OfflineBaseCard> CheckBlockCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> listFirst, OfflineBaseCard card)
	{
		if (CheckAbleBlockListCard (listFirst)) 
		{
			EventID event_id = EventID.None;
			event_id = CheckCardInEventID (listFirst);
			switch (event_id) 
			{
			case EventID.None:
				break;
			case EventID.Single:
				break;
			case EventID.CardPig:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
						}
					}
				} 
				else if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					// SelectSingleFourCard returns one flat list, so its cards are scanned
					// directly instead of through a slot.
					for (int i = 0; i <InitializeCard.instance.SelectSingleFourCard (lst).Count; i++) 
					{
						if (InitializeCard.instance.SelectSingleFourCard (lst) [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectSingleFourCard (lst);
						}
					}
				} 
				else if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0] != null)
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0];
						}
					}
				} else if (SuggestListCard (lst, listFirst).Count > 0)
				{
					// SuggestListCard is rebuilt for the count, each element and the return. All
					// of these rely on it giving the same group on each call.
					for (int i = 0; i <SuggestListCard (lst, listFirst).Count; i++) 
					{
						if (SuggestListCard (lst, listFirst) [i].Index == card.Index) 
						{
							return SuggestListCard (lst, listFirst);
						}
					}
				}
				break;
			case EventID.DoublePig:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
						}
					}
				} else if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					for (int i = 0; i <InitializeCard.instance.SelectSingleFourCard (lst).Count; i++) 
					{
						if (InitializeCard.instance.SelectSingleFourCard (lst) [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectSingleFourCard (lst);
						}
					}
				}
				break;
			case EventID.TriplePig:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
						}
					}
				}
				break;
			case EventID.DoubleCard:
				break;
			case EventID.TripleCard:
				break;
			case EventID.FourCard:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null) 
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
						}
					}
				}
				break;
			case EventID.ThreeStraight:
				break;
			case EventID.FourStraight:
				break;
			case EventID.FiveStraight:
				break;
			case EventID.SixStraight:
				break;
			case EventID.SevenStraight:
				break;
			case EventID.EightStraight:
				break;
			case EventID.NineStraight:
				break;
			case EventID.TenStraight:
				break;
			case EventID.ElevenStraight:
				break;
			case EventID.TwelveStraight:
				break;
			case EventID.ThreeDoubleCardStraight:
				if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0] != null)
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 8)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 8) [0];
						}
					}
				} 
				else if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0] != null && CheckListCardHigher (listFirst, InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0]))
				{
					for (int i = 0; i <InitializeCard.instance.SelectThreePairsFromListCard (lst, 6)[0].Count; i++) 
					{
						if (InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0] [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectThreePairsFromListCard (lst, 6) [0];
						}
					}
				} else if (InitializeCard.instance.SelectSingleFourCard (lst).Count > 0)
				{
					for (int i = 0; i <InitializeCard.instance.SelectSingleFourCard (lst).Count; i++) 
					{
						if (InitializeCard.instance.SelectSingleFourCard (lst) [i].Index == card.Index) 
						{
							return InitializeCard.instance.SelectSingleFourCard (lst);
						}
					}
				}
				break;
			case EventID.FourDoubleCardStraight:
				break;
			case EventID.FiveDoubleCardStraight:
				break;
			case EventID.SixDoubleCardStraight:
				break;
			case EventID.SameSame:
				break;
			}
		}
		return null;
	}

	/// <summary>
	/// True when lst is a valid cut against listFirst by their classified types: four consecutive
	/// pairs cut pigs, fours, three pair runs and smaller four pair runs; fours cut pigs, pig pairs
	/// and three pair runs; a three pair run cuts a pig or a lower three pair run; a higher pig,
	/// pig pair or pig triple cuts its like.
	/// </summary>
	public bool isCheckBlockCard(List<OfflineBaseCard> lst, List<OfflineBaseCard> listFirst)
	{
		if (CheckAbleBlockListCard (listFirst)) 
		{
			EventID eventFirst = EventID.None;
			EventID eventSecond = EventID.None;
			eventFirst = CheckCardInEventID (listFirst);
			eventSecond = CheckCardInEventID (lst);
			// An 8-card pair run cuts any of these types with no rank comparison.
			if (eventFirst == EventID.FourCard || eventFirst == EventID.ThreeDoubleCardStraight || eventFirst == EventID.CardPig || eventFirst == EventID.DoublePig || eventFirst == EventID.TriplePig)  
			{
				if (eventSecond == EventID.FourDoubleCardStraight) 
				{
					return true;
				}
			}
			// A run of pairs cuts a run of the same length only when it is higher.
			if (eventFirst == EventID.FourDoubleCardStraight && eventSecond == EventID.FourDoubleCardStraight && CheckListCardHigher (listFirst, lst))
			{
				return true;
			}
			if (eventFirst == EventID.ThreeDoubleCardStraight && eventSecond == EventID.ThreeDoubleCardStraight && CheckListCardHigher (listFirst, lst)) 
			{
				return true;
			}
			// A four cuts a lone pig, a pig pair or a three-pair run whatever its rank. A four
			// played against a pig triple does not pass this test.
			if (eventFirst == EventID.CardPig || eventFirst == EventID.DoublePig || eventFirst == EventID.ThreeDoubleCardStraight) 
			{
				if (eventSecond == EventID.FourCard)
				{
					return true;
				}
			}
			if (eventFirst == EventID.CardPig && eventSecond == EventID.ThreeDoubleCardStraight)
			{
				return true;
			}
			// Pig against pig is compared by Index directly. A higher Index wins, and equal
			// indexes do not cut.
			if (eventFirst == EventID.CardPig && eventSecond == EventID.CardPig && lst [0].Index > listFirst [0].Index)
			{
				return true;
			}
			// Pig pairs and pig triples only cut their own kind, and only when CheckListCardHigher
			// finds the new set's last sorted card higher.
			if ((eventFirst == EventID.DoublePig || eventFirst == EventID.TriplePig) && eventSecond == eventFirst && CheckListCardHigher (listFirst, lst))
			{
				return true;
			}
		}

		return false;
	}
		
	#endregion

	/// <summary>
	/// Returns the position in lstPlayer of the first player holding the card with Index 0,
	/// scanning players in list order. It returns -1 when no hand holds it, including for an empty
	/// player list.
	/// </summary>
	public int CheckThreeS(List<Player> lstPlayer)
	{
		for (int i = 0; i < lstPlayer.Count; i++) 
		{
			for (int j = 0; j < lstPlayer[i].ListCardInHand.Count; j++) 
			{
				if (lstPlayer[i].ListCardInHand[j].Index == 0) 
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Any play that CheckCardInEventID can classify counts as valid, pig pairs and pig triples
	/// included. Empty lists and 13-card sets are classified as None and are rejected.
	/// </summary>
	public bool CheckValidListCard(List<OfflineBaseCard> lst)
	{
		if(CheckCardInEventID(lst) != EventID.None) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts the cards with Point 12. For example, a hand holding two of them returns 2, and an
	/// empty list returns 0.
	/// </summary>
	public int NumbleCardPig(List<OfflineBaseCard> lst)
	{
		int numble = 0;
		for (int i = 0; i < lst.Count; i++) 
		{
			if (lst [i].Point == 12)
				numble++;
		}
		return numble;
	}

	/// <summary>
	/// Counts the cards that belong to no group. Groups are removed in the same order as
	/// SuggestCardHard, namely pair runs, fours, straights, triples and pairs. For example, a hand
	/// holding one 5-card straight, one pair and six unrelated cards returns 6.
	/// </summary>
	public int CheckNumbleSingleCard(List<OfflineBaseCard> lst)
	{
		List<OfflineBaseCard> lstTemp = new List<OfflineBaseCard>();
		lstTemp = InitializeCard.instance.ReplaceListCard (lst, lstTemp);
		List<OfflineBaseCard>[] lstB = InitializeCard.instance.SelectThreePairsFromListCard (lstTemp);
		if (lstB != null)
		{
			for (int i = 0; i < lstB.Length; i++) 
			{
				List<OfflineBaseCard> lstC = new List<OfflineBaseCard>();
				lstC = lstB [i];
				if (lstC != null)
				{
					for (int j = 0; j < lstC.Count; j++) 
					{
						lstTemp.Remove (lstC [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstC1 = InitializeCard.instance.SelectFourCard(lstTemp);
		if (lstC1 != null) 
		{
			for (int i = 0; i < lstC1.Length; i++) 
			{
				List<OfflineBaseCard> lstD = new List<OfflineBaseCard>();
				lstD = lstC1 [i];
				if (lstD != null)
				{
					for (int j = 0; j < lstD.Count; j++) 
					{
						lstTemp.Remove (lstD [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstD1  = InitializeCard.instance.SelectListSanhFromListCard(lstTemp);
		if (lstD1 != null) 
		{
			for (int i = 0; i < lstD1.Length; i++) 
			{
				List<OfflineBaseCard> lstE = new List<OfflineBaseCard>();
				lstE = lstD1 [i];
				if (lstE != null)
				{
					for (int j = 0; j < lstE.Count; j++) 
					{
						lstTemp.Remove (lstE [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstE1 = InitializeCard.instance.SelectTriperCard(lstTemp);
		if (lstE1 != null)
		{
			for (int i = 0; i < lstE1.Length; i++) 
			{
				List<OfflineBaseCard> lstF = new List<OfflineBaseCard>();
				lstF = lstE1 [i];
				if (lstF != null)
				{
					for (int j = 0; j < lstF.Count; j++) 
					{
						lstTemp.Remove (lstF [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		List<OfflineBaseCard>[] lstF1 = InitializeCard.instance.SelectDoubleCard (lstTemp);
		if (lstF1 != null) 
		{
			for (int i = 0; i < lstF1.Length; i++)
			{
				List<OfflineBaseCard> lstG = new List<OfflineBaseCard>();
				lstG = lstF1 [i];
				if (lstG != null)
				{
					for (int j = 0; j < lstG.Count; j++) 
					{
						lstTemp.Remove (lstG [j]);
					}
				}
			}
		}

		InitializeCard.instance.SortCard (lstTemp);
		// Both branches give lstTemp.Count, so an empty remainder returns 0 either way.
		if (lstTemp.Count > 0) 
		{
			return lstTemp.Count;
		}
		return 0;
	}
}
