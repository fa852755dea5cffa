/*
 * Drives one computer-controlled seat in a turn-based card game. Each frame, Update checks whether
 * GameController has given this seat the turn and waits until GameController.timeNext. It then
 * runs PlayEnter, which asks CheckList for cards and either plays them or passes. When indexTurn
 * is 0, CheckList picks a lead from CheckController's suggestion types in an order set by the bot
 * level; otherwise it tries to block or beat lastCard, moving chain points between seats when a
 * block lands. The turn state (indexTurn, lastCard, IndexPlayedLast, countChat) is copied from the
 * newest GameController.listPlayInTurn entry just before PlayEnter, and TurnNext hands it back so
 * the next seat sees it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each instance owns one seat's hand, status and score. Other seats' instances are reached through
/// GameController.ListAIController, both here and in GameController, to subtract block points.
/// </summary>
public class AIController : MonoBehaviour {
	/// <summary>
	/// The seat's hand. PlayEnter replaces it with the result of RemoveListCardTolist after a play.
	/// Its Count drives finishing (at 0) and the card-back images in Update.
	/// </summary>
	public List<OfflineBaseCard> _listCard;
	/// <summary>
	/// Only LevelBot is read, to choose the Defense, Attack or Normal branch of CheckList.
	/// </summary>
	public AIControl _aiControl;
	/// <summary>
	/// Seat number compared with GameController.IndexPlayerGame to tell when it is this seat's
	/// turn. It is also passed as the player id to PlayCard and TurnNext and recorded as the owner
	/// of cards this seat plays.
	/// </summary>
	public int _IndexPlayer;
	/// <summary>
	/// Position of the coming play within the round. 0 means this seat leads; otherwise it is the
	/// newest listPlayInTurn entry's Index plus 1, so a last Index of 2 gives 3.
	/// </summary>
	public int indexTurn;
	/// <summary>
	/// Set at the end of each Update while this seat holds the turn, and cleared as soon as the
	/// seat acts. Because of that order, the play logic starts on the frame after the turn arrives.
	/// </summary>
	public bool isPlayAble;
	/// <summary>
	/// Running total. Finishing rank points and block points raise it, and other seats lower it
	/// when they block cards this seat played.
	/// </summary>
	public float score;
	/// <summary>
	/// DontPlay marks a pass for the rest of the round: the pass marker shows and CheckList returns
	/// null. Played and GO let CheckList try to answer lastCard.
	/// </summary>
	public StatusPlayer isPlayed;
	/// <summary>
	/// Cards the next play must beat, copied from the newest turn entry. On a pass, the same list
	/// is handed on through TurnNext.
	/// </summary>
	private List<OfflineBaseCard> lastCard;
	/// <summary>
	/// Seat that played lastCard. A pass forwards it unchanged, while a play sends this seat's own
	/// index instead.
	/// </summary>
	public int IndexPlayedLast;
	/// <summary>
	/// Limits the finishing bookkeeping in Update to a single run after the hand empties.
	/// </summary>
	bool saveWin;
	/// <summary>
	/// Rank text taken from the front of InitializeCard.StringWin when this seat finishes.
	/// </summary>
	string stringRank;
	/// <summary>
	/// Indicator shown by PlayBegin near the end of the wait and hidden in Update once PlayEnter
	/// has run.
	/// </summary>
	public GameObject isPlayingGO;
	/// <summary>
	/// Pass marker, kept in step with isPlayed every frame while the game runs.
	/// </summary>
	public GameObject isPassGO;
	/// <summary>
	/// Shared by the finishing rank text and by the short score popup from ShowAddScoreWhenAttack,
	/// so each can overwrite the other's text.
	/// </summary>
	public GameObject isEndGameGO;
	/// <summary>
	/// Hidden once the hand is empty or the game is over.
	/// </summary>
	public GameObject bgCardGO;
	public Text textEndgame;
	/// <summary>
	/// Card-back images. Update hides them from the end of the array as the hand drops below 4
	/// cards.
	/// </summary>
	public GameObject[] ListImageCardShow;

	/// <summary>
	/// A second guard, separate from saveWin, so the rank points are added at most once while it
	/// stays true. It is public, so other code can read or set it.
	/// </summary>
	public bool isAddedScore;
	public string nameBoss;
	/// <summary>
	/// Block chain length. It multiplies block points, is reset to 0 when a round starts with no
	/// entries, and is copied from the newest turn entry before each play. Each scoring block
	/// raises it by 1.
	/// </summary>
	public int countChat;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// At game over, every seat still holding cards shows StringWin[0]. Nothing is removed from
		// the list here, so all such seats read the same front entry.
		if (InitializeCard.instance.isGameOver) {
			if (_listCard.Count > 0) {
				stringRank = InitializeCard.instance.StringWin [0];
				isPlayed = StatusPlayer.GO;
				textEndgame.text = stringRank;
				isEndGameGO.SetActive (true);
			} 
			// The pass marker and card backs are hidden at game over whether or not the seat
			// finished.
			isPassGO.SetActive (false);
			bgCardGO.SetActive (false);
		}
		else {
			// Both branches below clear isPlayAble. While the turn stays with this seat, the check
			// further down sets it again, so the wait for timeNext is re-tested on every frame.
			if (isPlayAble ) {
				// A seat with an empty hand cannot play, so once the wait is over it forwards the
				// turn without choosing cards.
				if (_listCard.Count == 0) {
					if (Time.time > GameController.instance.timeNext) {
						isPlayed = StatusPlayer.GO;
						isPlayAble = false;
						// With no entries in listPlayInTurn, nothing has been played this round.
						// The chain count is reset and TurnHuongXai is called instead of TurnNext.
						if (GameController.instance.listPlayInTurn.Count == 0) {
							indexTurn = 0;
							countChat = 0;
							GameController.instance.TurnHuongXai ();
						}
						else {
							// Forwarding with isPlay false re-sends the newest entry's cards,
							// owner and chain count. The next seat therefore faces the same cards,
							// with indexTurn one higher.
							indexTurn = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].Index + 1;
							lastCard = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].ListCard;
							IndexPlayedLast = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].IndexPlayedLast;
							countChat = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].CountChat;
							// TurnNext records the pass before PassTurnPlay moves the turn on.
							GameController.instance.TurnNext (indexTurn, _IndexPlayer, lastCard, false,IndexPlayedLast,countChat);
							GameController.instance.PassTurnPlay ();
						}
					}
				}
				else {
					// PlayBegin only shows the indicator; the actual play waits until Time.time
					// passes timeNext.
					PlayBegin ();
					isPlayAble = false;
					if (Time.time > GameController.instance.timeNext) {
						// CheckList and the pass path read indexTurn, lastCard, IndexPlayedLast
						// and countChat, so these are refreshed from the newest entry right before
						// PlayEnter. With an empty list only indexTurn is reset, because the lead
						// branch of CheckList does not read lastCard.
						if (GameController.instance.listPlayInTurn.Count == 0) {
							indexTurn = 0;
						}
						else {
							indexTurn = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].Index + 1;
							lastCard = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].ListCard;
							IndexPlayedLast = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].IndexPlayedLast;
							countChat = GameController.instance.listPlayInTurn [GameController.instance.listPlayInTurn.Count - 1].CountChat;
						}
						// StartCoroutine runs PlayEnter at once up to its first yield. Every yield
						// there comes after the play or pass is sent, so the turn is handed on
						// within this frame.
						StartCoroutine (PlayEnter ());
						isPlayingGO.SetActive (false);
					}
				}
			}
			// This runs after the play logic, so a turn that arrives this frame is acted on from
			// the next frame.
			if (_IndexPlayer == GameController.instance.IndexPlayerGame) {
				isPlayAble = true;
			}
			// The marker follows isPlayed every frame, so it clears once the seat plays again or
			// finishes.
			if (isPlayed == StatusPlayer.DontPlay) {
				isPassGO.SetActive (true);
			} else {
				isPassGO.SetActive (false);
			}
		}
		// Runs every frame once the hand is empty, including after game over. isPlayed is forced
		// to GO first, so only saveWin decides whether the one-time block below runs.
		if(_listCard.Count == 0) {
			isPlayed = StatusPlayer.GO;
			bgCardGO.SetActive (false);
			if (!saveWin && isPlayed == StatusPlayer.GO) {
				saveWin = true;
				// Rank points come from the front of PlayerWinRank. The first seat to finish
				// through here gets PlayerWinRank[0], and the next seat gets the following value
				// once that one is removed below.
				if (!isAddedScore) {
					score = score + InitializeCard.instance.PlayerWinRank[0];
					isAddedScore = true;
				}
				stringRank = InitializeCard.instance.StringWin[0];

				// indexWin is set only while StringWin still holds 5 entries, that is, before any
				// seat has removed the front entry as done below.
				if (InitializeCard.instance.StringWin.Count == 5) {
					InitializeCard.instance.indexWin = _IndexPlayer;
				}
				// Remove(list[0]) drops the first element equal to the front value, which is the
				// front element itself. Both lists therefore shift by one for the next seat that
				// finishes.
				InitializeCard.instance.PlayerWinRank.Remove(InitializeCard.instance.PlayerWinRank[0]);
				InitializeCard.instance.StringWin.Remove(InitializeCard.instance.StringWin[0]);
			}
			// Shown every frame while the hand is empty, which also brings the rank text back
			// after a score popup hides the label.
			isEndGameGO.SetActive(true);
			textEndgame.text = stringRank;
		}
		// Hides card backs from the end of ListImageCardShow as the hand shrinks. With 4 images, 3
		// cards hide index 3, 2 cards hide 2 and 3, and 1 card hides 1 to 3. Counts of 4 or more,
		// and 0, change nothing here, and nothing here shows an image again. The one-card case
		// needs at least 3 elements in the array.
		switch (_listCard.Count) {
		case 4:
			break;
		case 3:
			ListImageCardShow[ListImageCardShow.Length-1].SetActive(false);
			break;
		case 2:
			ListImageCardShow[ListImageCardShow.Length-2].SetActive(false);
			ListImageCardShow[ListImageCardShow.Length-1].SetActive(false);
			break;
		case 1:
			ListImageCardShow[ListImageCardShow.Length-3].SetActive(false);
			ListImageCardShow[ListImageCardShow.Length-2].SetActive(false);
			ListImageCardShow[ListImageCardShow.Length-1].SetActive(false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Shows the indicator once Time.time is within 2 seconds of timeNext; for example, timeNext 10
	/// shows it from time 8 on. Update calls this each frame while the seat waits.
	/// </summary>
	public void PlayBegin() {
		if (Time.time >= (GameController.instance.timeNext - 2)) {
			isPlayingGO.SetActive (true);
		}
	}
	/// <summary>
	/// This plays the chosen cards or passes. A null result, an empty result, or a result that
	/// CheckCardInEventID maps to default(EventID), EventID.None, all count as a pass. A pass re-sends the
	/// previous cards, owner and chain count.
	/// </summary>
	IEnumerator PlayEnter(){
		// The empty list is replaced by CheckList's result, which may be null.
		List<OfflineBaseCard> listCardAiPlay = new List<OfflineBaseCard>();
		listCardAiPlay = CheckList ();
		if (listCardAiPlay != null) {
			if (listCardAiPlay.Count != 0) {
				// A non-empty choice still has to map to an EventID other than the default to
				// count as a play.
				if (CheckController.instance.CheckCardInEventID (listCardAiPlay) != default(EventID)) {
					// PlayCard and TurnNext receive the chosen list before the hand is rebuilt
					// without those cards. TurnNext records this seat as the owner of the cards
					// and passes countChat, which CheckList may just have raised for a block.
					GameController.instance.PlayCard (listCardAiPlay, _IndexPlayer);
					GameController.instance.TurnNext (indexTurn, _IndexPlayer, listCardAiPlay,true,_IndexPlayer,countChat);
					_listCard = InitializeCard.instance.RemoveListCardTolist (_listCard, listCardAiPlay);
					// Played keeps this seat able to answer later plays in the same round.
					isPlayed = StatusPlayer.Played;
					listCardAiPlay = new List<OfflineBaseCard>();
					yield return new WaitForSeconds (0.0f);
				} else {
					GameController.instance.TurnNext (indexTurn, _IndexPlayer, lastCard, false,IndexPlayedLast,countChat);
					GameController.instance.PassTurnPlay ();
					// While isPlayed stays DontPlay, CheckList returns null on this seat's later
					// turns and Update shows the pass marker.
					isPlayed = StatusPlayer.DontPlay;
					yield return new WaitForSeconds (0.0f);
				}
			} else {
				// Same pass path, taken when CheckList chose no cards.
				GameController.instance.TurnNext (indexTurn, _IndexPlayer, lastCard, false,IndexPlayedLast,countChat);
				GameController.instance.PassTurnPlay ();
				isPlayed = StatusPlayer.DontPlay;
				yield return new WaitForSeconds (0.0f);
			}
		} else {
			// Same pass path, taken when CheckList returned null.
			GameController.instance.TurnNext (indexTurn, _IndexPlayer, lastCard, false,IndexPlayedLast,countChat);
			GameController.instance.PassTurnPlay ();
			isPlayed = StatusPlayer.DontPlay;
			yield return new WaitForSeconds (0.0f);
		}
	}

	// AI Check las lượt người chơi và A1 đã đánh.
	public List<OfflineBaseCard> CheckList(){
		// Returns null, which is a pass, unless this seat holds GameController's current turn.
		// With indexTurn 0 it picks a lead from CheckController's first-turn suggestion types.
		// Otherwise, unless the seat has passed, it blocks lastCard and scores the block, or
		// suggests cards that beat it. Each suggestion is computed again for every test and for
		// the return, always on the same unchanged hand.
		if (_IndexPlayer == GameController.instance.IndexPlayerGame) {
			//--- lượt đầu tiên trong -4 lượt đầu trong mỗi vòng-----------
			if (indexTurn == 0) {
				// Begin Defense Level
				if (_aiControl.LevelBot == TypeBot.Defense) {
					// Defense lead: Type1 is played when its first card's Point is at most 8, or
					// when the hand has 5 cards or fewer. For example, a 7-card hand whose Type1
					// starts at Point 10 moves on to Type2.
					if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
						if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) [0].Point <= 8) {
							return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
						} else {
							if (_listCard.Count <= 5) {
								return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
							} else {
								//1--2--4----3
								if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
									// Type2, then Type4, are kept unless their first card has
									// Point 12 while the hand holds more than 5 cards. Type3 is
									// the last choice, and null means no lead was found.
									if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point != 12) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
									} else {
										if (_listCard.Count <= 5) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
										} else {
											//1--2--4--3
											if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
												if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
												} else {
													if (_listCard.Count <= 5) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
													} else {
														if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
															return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
														} else {
															return null;
														}
													}
												}
											} else {
												if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
												} else {
													return null;
												}
											}
										}
									}
								} else {
									//1--2--4--3
									if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point == 12) {
											if (_listCard.Count <= 5) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
											} else {
												if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
												} else {
													return null;
												}
											}
										} else {
											return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
										}
									} else {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
										} else {
											return null;
										}
									}
								}
							}
						}
					} else {
						// Without a Type1 suggestion, the same Type2, Type4, Type3 order applies.
						if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
							if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point != 12) {
								return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
							} else {
								if (_listCard.Count <= 5) {
									return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
								} else {
									//1--2--4--3
									if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
										} else {
											if (_listCard.Count <= 5) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
											} else {
												if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
												} else {
													return null;
												}
											}
										}
									} else {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
										} else {
											return null;
										}
									}
								}
							}
						} else {
							//1--2--4---3
							if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point == 12) {
									if (_listCard.Count <= 5) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
									} else {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
										} else {
											return null;
										}
									}
								} else {
									return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
								}
							} else {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
									return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
								} else {
									return null;
								}
							}
						}
					}
				}
				//End Defense Level
				//Begin Attack Level
				if (_aiControl.LevelBot == TypeBot.Attack) {
					// Attack lead: Type1 is played only when its first Point is at most 7 or the
					// hand has 3 cards or fewer.
					if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
						if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) [0].Point <= 7) {
							return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
						} else {
							if (_listCard.Count <= 3) {
								return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
							} else {
								//1---3---4----2----1
								if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
									// Otherwise Type3 is tried first, then Type4 (rejected for a
									// first Point of 12 with more than 5 cards in hand), then
									// Type2 (rejected for a first Point of 10 or more with more
									// than 5 cards in hand).
									return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
								} else {
									//1---4---2----1
									if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
										} else {
											if (_listCard.Count <= 5) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
											} else {
												//1---2---1
												if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
													} else {
														if (_listCard.Count <= 5) {
															return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
														} else {
															// Falling back to Type1 waives its Point limit once
															// every other type has been rejected.
															if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
																return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
															} else {
																return null;
															}
														}
													}
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}
										}
									} else {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
											} else {
												if (_listCard.Count <= 5) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}

										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}

								}
							}
						}
					} else {
						//1---3---4----2----1
						if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
							return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
						} else {
							//1---4---2----1
							if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
									return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
								} else {
									if (_listCard.Count <= 5) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
									} else {
										//1---2---1
										if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
											} else {
												if (_listCard.Count <= 5) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}
										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}
								}
							} else {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
									if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
									} else {
										if (_listCard.Count <= 5) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}

								} else {
									if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
									} else {
										return null;
									}
								}
							}
						}
					}
				}
				//End Attack Level
				//Begin Normal Level
				if (_aiControl.LevelBot == TypeBot.Normal) {
					// Normal lead: Type1 is kept unless its first Point is 12 while the hand has
					// more than 5 cards. After that, it falls back through the same Type3, Type4,
					// Type2, Type1 order as Attack.
					if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
						if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) [0].Point != 12) {
							return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
						} else {
							if (_listCard.Count <= 5) {
								return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
							} else {
								//1---3---4----2----1
								if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
									return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
								} else {
									//1---4---2----1
									if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
										} else {
											if (_listCard.Count <= 5) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
											} else {
												//1---2---1
												if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
													} else {
														if (_listCard.Count <= 5) {
															return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
														} else {
															if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
																return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
															} else {
																return null;
															}
														}
													}
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}
										}
									} else {
										if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
											} else {
												if (_listCard.Count <= 5) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}

										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}

								}
							}
						}
					} else {
						//1---3---4----2----1
						if (CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard) != null) {
							return CheckController.instance.SuggestListCardPlayFirstTurnType3 (_listCard);
						} else {
							//1---4---2----1
							if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) != null) {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard) [0].Point != 12) {
									return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
								} else {
									if (_listCard.Count <= 5) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType4 (_listCard);
									} else {
										//1---2---1
										if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
											} else {
												if (_listCard.Count <= 5) {
													return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
												} else {
													if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
														return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
													} else {
														return null;
													}
												}
											}
										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}
								}
							} else {
								if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) != null) {
									if (CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard) [0].Point < 10) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
									} else {
										if (_listCard.Count <= 5) {
											return CheckController.instance.SuggestListCardPlayFirstTurnType2 (_listCard);
										} else {
											if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
												return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
											} else {
												return null;
											}
										}
									}

								} else {
									if (CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard) != null) {
										return CheckController.instance.SuggestListCardPlayFirstTurnType1 (_listCard);
									} else {
										return null;
									}
								}
							}
						}
					}
				}
				//End Noemal Level
			} else  {
				//-----------Không phải là lượt ĐẦU TIÊN trong mỗi vòng
				if (isPlayed == StatusPlayer.Played || isPlayed == StatusPlayer.GO) {
					//Begin Defense Level
					if (_aiControl.LevelBot == TypeBot.Defense) {
						// Defense answer: when CheckAbleBlockListCard accepts lastCard, only a
						// block from CheckBlockCard is tried. If there is none, control drops past
						// the level checks to the final null, a pass, without trying
						// SuggestListCard.
						if (CheckController.instance.CheckAbleBlockListCard (lastCard)) {
							List<OfflineBaseCard> listOutBlock = new List<OfflineBaseCard> ();
							listOutBlock = CheckController.instance.CheckBlockCard (_listCard, lastCard);

							if (CheckController.instance.CheckBlockCard (_listCard, lastCard) != null && CheckController.instance.CheckBlockCard (_listCard, lastCard).Count != 0) {
								// A block whose first card has Point 12 scores nothing when the
								// blocked first card also has Point 12. Any other block raises
								// countChat and scores.
								if (lastCard [0].Point == 12 && CheckController.instance.CheckBlockCard (_listCard, lastCard) [0].Point == 12) {
									
								} else {
									
									countChat++;
									int scoreAdd = 0;
									// Base points are 1 when the blocked first card has Point 12
									// and suit "s" or "c", and 3 otherwise. The gain is base times
									// the new chain count: countChat 1 before this block and a
									// Point 12 card of another suit give 3 × 2 = 6.
									if (lastCard [0].Point == 12) {
										if (lastCard [0].Suit == "s" || lastCard [0].Suit == "c") {
											scoreAdd = 1;
										} else {
											scoreAdd = 3;
										}
									} else {
										scoreAdd = 3;
									}
									score = score + scoreAdd * countChat;
									StartCoroutine (ShowAddScoreWhenAttack (scoreAdd * countChat));
									// The same amount is taken from the seat whose entry holds
									// this very lastCard list (== on lists compares references).
									// That entry must be a play, must pass CheckAbleBlockListCard
									// and must not be this seat. IDPlayer 0 maps to
									// GameController._playerControl, and IDPlayer 1 to 3 map to
									// ListAIController[0] to [2].
									for (int i = 0; i < GameController.instance.listPlayInTurn.Count; i++) {
										if (GameController.instance.listPlayInTurn [i].IsPlay && CheckController.instance.CheckAbleBlockListCard (GameController.instance.listPlayInTurn [i].ListCard)
										    && GameController.instance.listPlayInTurn [i].ListCard == lastCard &&
										    GameController.instance.listPlayInTurn [i].IDPlayer != _IndexPlayer) {
											switch (GameController.instance.listPlayInTurn [i].IDPlayer) {
											case 0:
												GameController.instance._playerControl.score -= scoreAdd * countChat;
												break;
											case 1:
												GameController.instance.ListAIController [0].score -= scoreAdd * countChat;
												break;
											case 2:
												GameController.instance.ListAIController [1].score -= scoreAdd * countChat;
												break;
											case 3:
												GameController.instance.ListAIController [2].score -= scoreAdd * countChat;
												break;
											default:
												break;
											}
										}
									}
									GameController.instance.ShowPanelAI ();
								}
								// The block is returned whether or not it scored, so PlayEnter
								// plays it.
								return CheckController.instance.CheckBlockCard (_listCard, lastCard);
							}
						} else {
							// With no blockable lastCard, Defense answers by the size of lastCard.
							// When CheckNumbleSingleCard of the hand is at least NumbleCardPig, it
							// passes rather than answer with a first card of Point 12; for one
							// card it uses SuggestListCard with false in that case.
							if (lastCard.Count == 1) {
								if (CheckController.instance.CheckNumbleSingleCard (_listCard) >= CheckController.instance.NumbleCardPig (_listCard)) {
									if (CheckController.instance.SuggestListCard (_listCard, lastCard, false).Count != 0) {
										if (CheckController.instance.SuggestListCard (_listCard, lastCard, false) [0].Point != 12) {
											return CheckController.instance.SuggestListCard (_listCard, lastCard, false);
										} else {
											return null;
										}
									} else {
										return null;
									}


								} else {
									// Otherwise any suggestion is played, a first card of Point 12
									// included.
									if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
										return CheckController.instance.SuggestListCard (_listCard, lastCard);
									} else {
										return null;
									}
								}
							} else if (lastCard.Count == 2) {
								if (CheckController.instance.CheckNumbleSingleCard (_listCard) >= CheckController.instance.NumbleCardPig (_listCard)) {
									if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
										if (CheckController.instance.SuggestListCard (_listCard, lastCard) [0].Point != 12) {
											return CheckController.instance.SuggestListCard (_listCard, lastCard);
										} else {
											return null;
										}
									} else {
										return null;
									}
								} else {
									if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
										return CheckController.instance.SuggestListCard (_listCard, lastCard);
									} else {
										return null;
									}
								}
							} else if (lastCard.Count == 3) {
								if (CheckController.instance.CheckNumbleSingleCard (_listCard) >= CheckController.instance.NumbleCardPig (_listCard)) {
									if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
										if (CheckController.instance.SuggestListCard (_listCard, lastCard) [0].Point != 12) {
											return CheckController.instance.SuggestListCard (_listCard, lastCard);
										} else {
											return null;
										}
									} else {
										return null;
									}
								} else {
									if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
										return CheckController.instance.SuggestListCard (_listCard, lastCard);
									} else {
										return null;
									}
								}
							} else {
								// For four or more cards to beat, any suggestion is played.
								if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
									return CheckController.instance.SuggestListCard (_listCard, lastCard);
								} else {
									return null;
								}
							}
						}
					}
					//End Defense Level
					//Begin Attack Level
					else if (_aiControl.LevelBot == TypeBot.Attack) {
						// Attack blocks and scores exactly as Defense does. Without a blockable
						// lastCard, it plays any SuggestListCard answer.
						if (CheckController.instance.CheckAbleBlockListCard (lastCard)) {
							List<OfflineBaseCard> listOutBlock = new List<OfflineBaseCard> ();
							listOutBlock = CheckController.instance.CheckBlockCard (_listCard, lastCard);

							if (CheckController.instance.CheckBlockCard (_listCard, lastCard) != null && CheckController.instance.CheckBlockCard (_listCard, lastCard).Count != 0) {
								if (lastCard [0].Point == 12 && CheckController.instance.CheckBlockCard (_listCard, lastCard) [0].Point == 12) {
									
								} else {
									
									countChat++;
									int scoreAdd = 0;
									if (lastCard [0].Point == 12) {
										if (lastCard [0].Suit == "s" || lastCard [0].Suit == "c") {
											scoreAdd = 1;
										} else {
											scoreAdd = 3;
										}
									} else {
										scoreAdd = 3;
									}
									score = score + scoreAdd * countChat;
									StartCoroutine (ShowAddScoreWhenAttack (scoreAdd * countChat));
									for (int i = 0; i < GameController.instance.listPlayInTurn.Count; i++) {
										if (GameController.instance.listPlayInTurn [i].IsPlay && CheckController.instance.CheckAbleBlockListCard (GameController.instance.listPlayInTurn [i].ListCard)
										    && GameController.instance.listPlayInTurn [i].ListCard == lastCard &&
										    GameController.instance.listPlayInTurn [i].IDPlayer != _IndexPlayer) {
											switch (GameController.instance.listPlayInTurn [i].IDPlayer) {
											case 0:
												GameController.instance._playerControl.score -= scoreAdd * countChat;
												break;
											case 1:
												GameController.instance.ListAIController [0].score -= scoreAdd * countChat;
												break;
											case 2:
												GameController.instance.ListAIController [1].score -= scoreAdd * countChat;
												break;
											case 3:
												GameController.instance.ListAIController [2].score -= scoreAdd * countChat;
												break;
											default:
												break;
											}
										}
									}
									GameController.instance.ShowPanelAI ();
								}
								return CheckController.instance.CheckBlockCard (_listCard, lastCard);
							}

						} else {
							if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
								return CheckController.instance.SuggestListCard (_listCard, lastCard);
							} else {
								return null;
							}
						}
					}
					//End Attack Level
					//Begin Noemral Level
					else if (_aiControl.LevelBot == TypeBot.Normal) {
						// Normal blocks and scores exactly as Defense does.
						if (CheckController.instance.CheckAbleBlockListCard (lastCard)) {
							List<OfflineBaseCard> listOutBlock = new List<OfflineBaseCard> ();
							listOutBlock = CheckController.instance.CheckBlockCard (_listCard, lastCard);

							if (CheckController.instance.CheckBlockCard (_listCard, lastCard) != null && CheckController.instance.CheckBlockCard (_listCard, lastCard).Count != 0) {
								if (lastCard [0].Point == 12 && CheckController.instance.CheckBlockCard (_listCard, lastCard) [0].Point == 12) {
									
								} else {
									
									countChat++;
									int scoreAdd = 0;
									if (lastCard [0].Point == 12) {
										if (lastCard [0].Suit == "s" || lastCard [0].Suit == "c") {
											scoreAdd = 1;
										} else {
											scoreAdd = 3;
										}
									} else {
										scoreAdd = 3;
									}
									score = score + scoreAdd * countChat;
									StartCoroutine (ShowAddScoreWhenAttack (scoreAdd * countChat));
									for (int i = 0; i < GameController.instance.listPlayInTurn.Count; i++) {
										if (GameController.instance.listPlayInTurn [i].IsPlay && CheckController.instance.CheckAbleBlockListCard (GameController.instance.listPlayInTurn [i].ListCard)
										    && GameController.instance.listPlayInTurn [i].ListCard == lastCard &&
										    GameController.instance.listPlayInTurn [i].IDPlayer != _IndexPlayer) {
											switch (GameController.instance.listPlayInTurn [i].IDPlayer) {
											case 0:
												GameController.instance._playerControl.score -= scoreAdd * countChat;
												break;
											case 1:
												GameController.instance.ListAIController [0].score -= scoreAdd * countChat;
												break;
											case 2:
												GameController.instance.ListAIController [1].score -= scoreAdd * countChat;
												break;
											case 3:
												GameController.instance.ListAIController [2].score -= scoreAdd * countChat;
												break;
											default:
												break;
											}
										}
									}
									GameController.instance.ShowPanelAI ();
								}
								return CheckController.instance.CheckBlockCard (_listCard, lastCard);
							}
						} else {
							// Normal single: the two-argument suggestion is kept when its first
							// Point is 10 or more. Otherwise the false variant is asked and played
							// if it is non-empty; if not, the seat passes.
							if (lastCard.Count == 1) {
								if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {

									if (CheckController.instance.SuggestListCard (_listCard, lastCard) [0].Point >= 10) {
										return CheckController.instance.SuggestListCard (_listCard, lastCard);
									} else {
										if (CheckController.instance.SuggestListCard (_listCard, lastCard, false).Count != 0) {
											return CheckController.instance.SuggestListCard (_listCard, lastCard, false);
										} else {
											return null;
										}
									}

								} else {
									return null;
								}
							} else {
								// For two or more cards to beat, any suggestion is played.
								if (CheckController.instance.SuggestListCard (_listCard, lastCard).Count != 0) {
									return CheckController.instance.SuggestListCard (_listCard, lastCard);
								} else {
									return null;
								}
							}
						}
					}
					//End Noemal Level
				} else if (isPlayed == StatusPlayer.DontPlay) {
					// A seat that has passed this round never answers. Any other isPlayed value
					// also ends at the null below.
					return null;
				}	
			}
		}
		// Reached when it is not this seat's turn, when LevelBot matches none of the three levels,
		// or when a blockable lastCard has no block. PlayEnter treats the null as a pass.
		return null;
	}

	/// <summary>
	/// This briefly reuses the end-game label to show the points gained for 1.5 seconds.
	/// </summary>
	IEnumerator ShowAddScoreWhenAttack(int add){
		// Shows the gain with a plus sign, so a gain of 6 reads "+6". Update overwrites this every
		// frame while the hand is empty.
		textEndgame.text = "+" + add;
		isEndGameGO.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		// Hides the label again. Update shows it once more for any seat whose hand is empty or
		// when the game is over.
		isEndGameGO.SetActive (false);
	}
}
