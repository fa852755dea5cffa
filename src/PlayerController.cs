/*
 * Runs the local human player's side of a turn-based card game: it deals and animates the hand,
 * works out each physics step whether this player may act, checks the selected cards against the
 * last played set, and passes plays or passes on to GameController. FixedUpdate copies the newest
 * entry of GameController.instance.listPlayInTurn into indexTurn, lastCard, IndexPlayedLast and
 * countChat, and CardPlay and CheckPlayerCanPlay then read those copies. isPlayAble is cleared by
 * CardPlay and PassTurn so a turn is acted on once, and FixedUpdate sets it again while
 * IndexPlayerGame equals _IndexPlayer. _InsCard has to build the CardController objects under
 * PanelHand before the sorting and play routines can look cards up there by Index. Rule checks go
 * through CheckController, and sorting and hand removal go through InitializeCard.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using UnityEngine.UI;

public class PlayerController : MonoBehaviour

{

	/// <summary>
	/// Set by Start only when still null, so the first PlayerController to start keeps the slot.
	/// </summary>
	public static PlayerController instance;

	/// <summary>
	/// Card data of this player's hand; PlayTurn shrinks it, and a count of 0 is what FixedUpdate
	/// treats as the player having gone out.
	/// </summary>
	public List<OfflineBaseCard> _listCard;

	public int _IndexPlayer;

	/// <summary>
	/// 0 when this player leads a fresh round (listPlayInTurn empty); otherwise the last entry's
	/// Index plus 1, copied each step by FixedUpdate.
	/// </summary>
	public int indexTurn;

	public bool isPlayAble;

	public float score;

	public StatusPlayer isPlayed;

	/// <summary>
	/// The set this player must beat, taken from the newest listPlayInTurn entry; PassTurn forwards
	/// it unchanged.
	/// </summary>
	private List<OfflineBaseCard> lastCard;

	public int IndexPlayedLast;

	public GameObject[] listButon;

	public Transform PanelHand;

	public GameObject BaseCard;

	private HorizontalLayoutGroup groupPanel;

	public GameObject BotCard;

	public Transform[] botPath;

	/// <summary>
	/// Latch so the finishing score, rank text and fireworks run once; StartGamenew clears it.
	/// </summary>
	private bool saveWin;

	private string stringRank;

	public GameObject isPassGO;

	public GameObject isEndGameGO;

	public GameObject isPlayingGO;

	public GameObject btnFinishQuichGO;

	public GameObject fireWorkGameOVerGO;

	public GameObject ImageCardGO;

	public Text textEndgame;

	public Sprite btnLook;

	public Sprite btnPlay;

	public bool isAddedScore;

	public bool _HaveSuggestCard;

	public bool _isSelectTG;

	/// <summary>
	/// Selects the next SordCardPosition mode, cycling 1, 2, 3, 4 and back to 1.
	/// </summary>
	private int isclick = 1;

	public List<OfflineBaseCard> listCardSelect = new List<OfflineBaseCard>();

	public List<OfflineBaseCard> listCardTG = new List<OfflineBaseCard>();

	/// <summary>
	/// Chain counter carried between turns through listPlayInTurn; each block raises it and
	/// multiplies the score of that block.
	/// </summary>
	public int countChat;

	private void Start()
	{
		if (instance == null)
		{
			instance = this;
		}
		// Deals the opening hand; StartGamenew deals the following ones.
		StartCoroutine(_InsCard());
	}

	public void StartGamenew()
	{
		saveWin = false;
		isAddedScore = false;
		StartCoroutine(_InsCard());
	}

	/// <summary>
	/// Polled every physics step, so every branch below sets its whole button and panel state again
	/// each time rather than reacting once.
	/// </summary>
	private void FixedUpdate()
	{
		if (InitializeCard.instance.isGameOver)
		{
			// Only players still holding cards get the rank text here; their hand objects are
			// destroyed, and Object.Destroy waits for the end of the frame, so childCount stays
			// stable in the loop.
			if (_listCard.Count > 0)
			{
				stringRank = InitializeCard.instance.StringWin[0];
				isPlayed = StatusPlayer.GO;
				textEndgame.text = stringRank;
				isEndGameGO.SetActive(value: true);
				for (int i = 0; i < PanelHand.childCount; i++)
				{
					Object.Destroy(PanelHand.transform.GetChild(i).gameObject);
				}
			}
			isPassGO.SetActive(value: false);
			isPlayingGO.SetActive(value: false);
			btnFinishQuichGO.SetActive(value: false);
			listButon[1].gameObject.SetActive(value: false);
			listButon[2].gameObject.SetActive(value: false);
		}
		else if (_IndexPlayer == GameController.instance.IndexPlayerGame)
		{
			isPlayAble = true;
			// No plays in the round yet, so this player leads and may put down any valid
			// combination.
			if (GameController.instance.listPlayInTurn.Count == 0)
			{
				if (_listCard.Count == 0)
				{
					listButon[1].gameObject.SetActive(value: false);
					listButon[2].gameObject.SetActive(value: false);
					isPlayed = StatusPlayer.GO;
					// Out of cards at the start of a round, so the player is marked GO and
					// GameController.TurnHuongXai is called.
					GameController.instance.TurnHuongXai();
				}
				else
				{
					indexTurn = 0;
					countChat = 0;
					// The sprite only shows whether the selection is playable; btnPlay when it is,
					// btnLook when not.
					if (CheckPlayerCanPlay())
					{
						listButon[1].gameObject.SetActive(value: true);
						listButon[1].gameObject.GetComponent<Image>().sprite = btnPlay;
					}
					else
					{
						listButon[1].gameObject.SetActive(value: true);
						listButon[1].gameObject.GetComponent<Image>().sprite = btnLook;
					}
					// Buttons stay hidden until GameController.instance.timeNext is reached, which
					// holds the player back between turns.
					if (Time.time >= GameController.instance.timeNext)
					{
						GameController.instance.timeNext = Time.time;
						listButon[1].gameObject.SetActive(value: true);
						isPlayingGO.SetActive(value: true);
					}
					else
					{
						listButon[1].gameObject.SetActive(value: false);
						listButon[2].gameObject.SetActive(value: false);
					}
					// Set last, so when leading listButon[2] is hidden whatever the time check
					// above did.
					listButon[2].gameObject.SetActive(value: false);
				}
			}
			else if (_listCard.Count == 0)
			{
				listButon[1].gameObject.SetActive(value: false);
				listButon[2].gameObject.SetActive(value: false);
				isPlayed = StatusPlayer.GO;
				indexTurn = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].Index + 1;
				lastCard = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].ListCard;
				IndexPlayedLast = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].IndexPlayedLast;
				countChat = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].CountChat;
				isPassGO.SetActive(value: false);
				PassTurn();
			}
			else if (isPlayed == StatusPlayer.DontPlay)
			{
				listButon[1].gameObject.SetActive(value: false);
				listButon[2].gameObject.SetActive(value: false);
				indexTurn = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].Index + 1;
				lastCard = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].ListCard;
				IndexPlayedLast = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].IndexPlayedLast;
				countChat = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].CountChat;
				isPlayed = StatusPlayer.DontPlay;
				isPassGO.SetActive(value: true);
				PassTurn();
			}
			else if (isPlayed == StatusPlayer.NoPlay || isPlayed == StatusPlayer.Played)
			{
				if (isPlayed == StatusPlayer.NoPlay)
				{
					if (GameController.instance.listPlayInTurn.Count == 0)
					{
						listButon[2].gameObject.SetActive(value: false);
					}
					else
					{
						SetUpListSelectCard();
						listButon[2].gameObject.SetActive(value: true);
					}
				}
				else if (GameController.instance.listPlayInTurn.Count == 0)
				{
					listButon[2].gameObject.SetActive(value: false);
				}
				else
				{
					SetUpListSelectCard();
					listButon[2].gameObject.SetActive(value: true);
				}
				if (CheckPlayerCanPlay())
				{
					listButon[1].gameObject.SetActive(value: true);
					listButon[1].gameObject.GetComponent<Image>().sprite = btnPlay;
				}
				else
				{
					listButon[1].gameObject.SetActive(value: true);
					listButon[1].gameObject.GetComponent<Image>().sprite = btnLook;
				}
				if (Time.time >= GameController.instance.timeNext)
				{
					GameController.instance.timeNext = Time.time;
					listButon[1].gameObject.SetActive(value: true);
					isPlayingGO.SetActive(value: true);
				}
				else
				{
					listButon[1].gameObject.SetActive(value: false);
					listButon[2].gameObject.SetActive(value: false);
				}
				// Copied last, after the button logic, so the next CardPlay checks against the
				// newest set on the table.
				indexTurn = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].Index + 1;
				lastCard = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].ListCard;
				IndexPlayedLast = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].IndexPlayedLast;
				countChat = GameController.instance.listPlayInTurn[GameController.instance.listPlayInTurn.Count - 1].CountChat;
			}
		}
		else
		{
			// Not this player's turn: buttons are hidden and the pass marker shows only while the
			// player sits out the round.
			listButon[1].gameObject.SetActive(value: false);
			listButon[2].gameObject.SetActive(value: false);
			isPlayingGO.SetActive(value: false);
			if (isPlayed == StatusPlayer.DontPlay)
			{
				isPassGO.SetActive(value: true);
			}
			else
			{
				isPassGO.SetActive(value: false);
			}
		}
		// Runs after every branch above, so a hand that has just been emptied gets scored in the
		// same step it empties.
		if (_listCard.Count == 0)
		{
			isPlayed = StatusPlayer.GO;
			listButon[1].gameObject.SetActive(value: false);
			listButon[2].gameObject.SetActive(value: false);
			if (!saveWin)
			{
				if (isPlayed == StatusPlayer.GO)
				{
					saveWin = true;
					if (!isAddedScore)
					{
						// The player takes the head of PlayerWinRank, and both PlayerWinRank and
						// StringWin lose their head below, so the next player to finish gets the
						// next entry.
						score += InitializeCard.instance.PlayerWinRank[0];
						isAddedScore = true;
					}
					stringRank = InitializeCard.instance.StringWin[0];
					// The fireworks and indexWin are set only when StringWin still has five
					// entries at this point.
					if (InitializeCard.instance.StringWin.Count == 5)
					{
						StartCoroutine(PlayFireWork());
						fireWorkGameOVerGO.SetActive(value: true);
						InitializeCard.instance.indexWin = _IndexPlayer;
					}
					// List.Remove drops the first element equal to the head, which is index 0
					// itself.
					InitializeCard.instance.PlayerWinRank.Remove(InitializeCard.instance.PlayerWinRank[0]);
					InitializeCard.instance.StringWin.Remove(InitializeCard.instance.StringWin[0]);
				}
				if (!InitializeCard.instance.isGameOver)
				{
					btnFinishQuichGO.SetActive(value: true);
				}
				// Turns the fireworks object off after 10 seconds.
				StartCoroutine(hideFireWorkGO());
			}
			isEndGameGO.SetActive(value: true);
			textEndgame.text = stringRank;
		}
	}

	/// <summary>
	/// Sound sequence of roughly seven seconds: the waits add up to 0+1+1+0.5+1+0.5+0.5+1+0.5+1 =
	/// 7.
	/// </summary>
	private IEnumerator PlayFireWork()
	{
		yield return new WaitForSeconds(0f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._win);
		yield return new WaitForSeconds(1f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(1f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(0.5f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(1f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(0.5f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(0.5f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(1f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(0.5f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
		yield return new WaitForSeconds(1f);
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._phaohoa);
	}

	/// <summary>
	/// Button handler: saves through GameController, sets its timeRate to 0.2 and hides the button.
	/// </summary>
	public void btnFinishQ()
	{
		GameController.instance.SaveGame();
		GameController.instance.timeRate = 0.2f;
		btnFinishQuichGO.SetActive(value: false);
	}

	private IEnumerator hideFireWorkGO()
	{
		yield return new WaitForSeconds(10f);
		fireWorkGameOVerGO.SetActive(value: false);
	}

	/// <summary>
	/// Play-button handler. isPlayAble is cleared first so a second tap in the same step does
	/// nothing; after a rejected selection FixedUpdate sets it again while the turn stays with this
	/// player.
	/// </summary>
	public void CardPlay()
	{
		if (!isPlayAble)
		{
			return;
		}
		isPlayAble = false;
		// When leading, any selection that CheckCardInEventID maps to a non-zero EventID is
		// played.
		if (indexTurn == 0)
		{
			if (CheckController.instance.CheckCardInEventID(listCardSelect) != 0)
			{
				PlayTurn();
			}
			return;
		}
		if (isPlayed == StatusPlayer.Played || isPlayed == StatusPlayer.NoPlay)
		{
			// EventID 0 means the selection forms no recognised combination, so nothing is played.
			if (CheckController.instance.CheckCardInEventID(listCardSelect) == 0)
			{
				return;
			}
			// A CardPig selection may beat a Single as long as CheckListCardHigher agrees.
			if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.CardPig && CheckController.instance.CheckCardInEventID(lastCard) == EventID.Single && CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
			{
				PlayTurn();
			}
			// Blocking branch: a block scores for the player unless both the selection's first
			// card and lastCard's first card have Point 12.
			if (CheckController.instance.CheckAbleBlockListCard(lastCard) && CheckController.instance.isCheckBlockCard(listCardSelect, lastCard))
			{
				if (!(listCardSelect[0].Point == 12 && lastCard[0].Point == 12))
				{
					countChat++;
					int num = 0;
					// Value per chain step: 1 when the blocked first card has Point 12 and suit
					// "s" or "c", otherwise 3. Example: countChat 0 becomes 1 and Point 12 suit
					// "s" gives +1; countChat 1 becomes 2 and any other case gives 3*2 = +6.
					if (lastCard[0].Point == 12)
					{
						if (lastCard[0].Suit == "s" || lastCard[0].Suit == "c")
						{
							num = 1;
						}
						else
						{
							num = 3;
						}
					}
					else
					{
						num = 3;
					}
					score += num * countChat;
					StartCoroutine(ShowAddScoreWhenAttack(num * countChat));
					// The same amount is taken from each other player whose entry in this round
					// played this exact list object (reference comparison with lastCard); IDPlayer
					// 0 maps to _playerControl and 1 to 3 map to ListAIController[0] to [2].
					for (int i = 0; i < GameController.instance.listPlayInTurn.Count; i++)
					{
						if (GameController.instance.listPlayInTurn[i].IsPlay && CheckController.instance.CheckAbleBlockListCard(GameController.instance.listPlayInTurn[i].ListCard) && GameController.instance.listPlayInTurn[i].ListCard == lastCard && GameController.instance.listPlayInTurn[i].IDPlayer != _IndexPlayer)
						{
							switch (GameController.instance.listPlayInTurn[i].IDPlayer)
							{
							case 0:
								GameController.instance._playerControl.score -= num * countChat;
								break;
							case 1:
								GameController.instance.ListAIController[0].score -= num * countChat;
								break;
							case 2:
								GameController.instance.ListAIController[1].score -= num * countChat;
								break;
							case 3:
								GameController.instance.ListAIController[2].score -= num * countChat;
								break;
							}
						}
					}
					GameController.instance.ShowPanelScore();
				}
				PlayTurn();
			}
			// Plain follow: one card beats a higher single; two or three cards need the same count
			// or a DoublePig or TriplePig; larger sets only need CheckListCardHigher.
			if (lastCard.Count == 1)
			{
				if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
				{
					PlayTurn();
				}
			}
			else if (lastCard.Count == 2)
			{
				if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.DoublePig)
				{
					if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						PlayTurn();
					}
				}
				else if (listCardSelect.Count == 2 && CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
				{
					PlayTurn();
				}
			}
			else if (lastCard.Count == 3)
			{
				if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.TriplePig)
				{
					if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						PlayTurn();
					}
				}
				else if (listCardSelect.Count == 3 && CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
				{
					PlayTurn();
				}
			}
			else if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
			{
				PlayTurn();
			}
		}
		else if (isPlayed == StatusPlayer.DontPlay)
		{
			PassTurn();
		}
	}

	/// <summary>
	/// Shows the gained points in the end-game text panel for 1.5 seconds and then hides it.
	/// </summary>
	private IEnumerator ShowAddScoreWhenAttack(int add)
	{
		textEndgame.text = "+" + add;
		isEndGameGO.SetActive(value: true);
		yield return new WaitForSeconds(1.5f);
		isEndGameGO.SetActive(value: false);
	}

	/// <summary>
	/// Read-only form of the CardPlay rules, also gated on isPlayAble and timeNext; FixedUpdate
	/// uses it to choose the btnPlay or btnLook sprite.
	/// </summary>
	public bool CheckPlayerCanPlay()
	{
		if (isPlayAble && Time.time >= GameController.instance.timeNext)
		{
			if (indexTurn == 0)
			{
				if (CheckController.instance.CheckCardInEventID(listCardSelect) != 0)
				{
					return true;
				}
				return false;
			}
			if (CheckController.instance.CheckCardInEventID(listCardSelect) != 0)
			{
				if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.CardPig && CheckController.instance.CheckCardInEventID(lastCard) == EventID.Single)
				{
					if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						return true;
					}
					return false;
				}
				// If lastCard can be blocked, only isCheckBlockCard decides, and the length rules
				// below are never reached.
				if (CheckController.instance.CheckAbleBlockListCard(lastCard))
				{
					if (CheckController.instance.isCheckBlockCard(listCardSelect, lastCard))
					{
						return true;
					}
					return false;
				}
				if (lastCard.Count == 1)
				{
					if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						return true;
					}
				}
				else if (lastCard.Count == 2)
				{
					if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.DoublePig)
					{
						if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
						{
							return true;
						}
					}
					else if (listCardSelect.Count == 2 && CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						return true;
					}
				}
				else if (lastCard.Count == 3)
				{
					if (CheckController.instance.CheckCardInEventID(listCardSelect) == EventID.TriplePig)
					{
						if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
						{
							return true;
						}
					}
					else if (listCardSelect.Count == 3 && CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
					{
						return true;
					}
				}
				else if (CheckController.instance.CheckListCardHigher(lastCard, listCardSelect))
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		// Every case that does not match above, including a failed length rule, ends here as not
		// playable.
		return false;
	}

	/// <summary>
	/// Does nothing unless isPlayAble is set. Passing forwards lastCard and IndexPlayedLast
	/// unchanged, so the next player must still beat the same set, and it marks this player
	/// DontPlay for the rest of the round.
	/// </summary>
	public void PassTurn()
	{
		if (isPlayAble)
		{
			isPlayAble = false;
			isPlayed = StatusPlayer.DontPlay;
			listButon[1].gameObject.SetActive(value: false);
			listButon[2].gameObject.SetActive(value: false);
			isPassGO.SetActive(value: false);
			GameController.instance.TurnNext(indexTurn, _IndexPlayer, lastCard, false, IndexPlayedLast, countChat);
			GameController.instance.PassTurnPlay();
			// A new list is assigned instead of clearing the old one, and suggestion state is
			// reset for the next turn.
			listCardSelect = new List<OfflineBaseCard>();
			_HaveSuggestCard = false;
		}
	}

	/// <summary>
	/// Carries out a play that has already been accepted; callers check the rules and clear
	/// isPlayAble.
	/// </summary>
	public void PlayTurn()
	{
		// Destroys every hand object whose CardController card Index matches a selected card.
		for (int i = 0; i < listCardSelect.Count; i++)
		{
			for (int j = 0; j < PanelHand.transform.childCount; j++)
			{
				if (PanelHand.transform.GetChild(j).GetComponent<CardController>()._OfflineCard.Index == listCardSelect[i].Index)
				{
					Object.Destroy(PanelHand.transform.GetChild(j).gameObject);
				}
			}
		}
		GameController.instance.PlayCard(listCardSelect, _IndexPlayer);
		// Records this play with IsPlay true and this player as IndexPlayedLast, which later lets
		// a block charge this player.
		GameController.instance.TurnNext(indexTurn, _IndexPlayer, listCardSelect, true, _IndexPlayer, countChat);
		_listCard = InitializeCard.instance.RemoveListCardTolist(_listCard, listCardSelect);
		isPlayed = StatusPlayer.Played;
		// A fresh list rather than Clear, so the list object handed to GameController stays intact
		// for later reference comparisons against lastCard.
		listCardSelect = new List<OfflineBaseCard>();
		_HaveSuggestCard = false;
	}

	/// <summary>
	/// For each card in _listPlayer[0].ListCardInHand, one card is sent to each of botPath[0], [1]
	/// and [2] and one face card into PanelHand, 0.15 s apart. Offsets are scaled by
	/// Screen.width/1280 or Screen.height/720.
	/// </summary>
	private IEnumerator _InsCard()
	{
		groupPanel = PanelHand.GetComponent<HorizontalLayoutGroup>();
		ImageCardGO.SetActive(value: true);
		int i = 0;
		while (i < InitializeCard.instance._listPlayer[0].ListCardInHand.Count)
		{
			MusicBackGround.instance.PlaySound(MusicBackGround.instance._chiabai);
			GameObject bot = Object.Instantiate(BotCard, new Vector3(GameController.instance.tranformPath[0].position.x + (float)Screen.width / 1280f * 100f, GameController.instance.tranformPath[0].position.y, GameController.instance.tranformPath[0].position.z), Quaternion.Euler(0f, 0f, 90f));
			bot.transform.SetParent(botPath[0]);
			iTween.MoveTo(bot, iTween.Hash("position", new Vector3(botPath[0].transform.position.x, botPath[0].transform.position.y, botPath[0].transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
			GameObject card = Object.Instantiate(BotCard, new Vector3(GameController.instance.tranformPath[0].position.x, GameController.instance.tranformPath[0].position.y + (float)Screen.height / 720f * 100f, GameController.instance.tranformPath[0].position.z), Quaternion.identity);
			card.transform.SetParent(botPath[1]);
			iTween.MoveTo(card, iTween.Hash("position", new Vector3(botPath[1].transform.position.x, botPath[1].transform.position.y, botPath[1].transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
			GameObject bot2 = Object.Instantiate(BotCard, new Vector3(GameController.instance.tranformPath[0].position.x - (float)Screen.width / 1280f * 100f, GameController.instance.tranformPath[0].position.y, GameController.instance.tranformPath[0].position.z), Quaternion.Euler(0f, 0f, 90f));
			bot2.transform.SetParent(botPath[2]);
			iTween.MoveTo(bot2, iTween.Hash("position", new Vector3(botPath[2].transform.position.x, botPath[2].transform.position.y, botPath[2].transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
			GameObject cardnew = Object.Instantiate(BaseCard, new Vector3(GameController.instance.tranformPath[0].position.x, GameController.instance.tranformPath[0].position.y - (float)Screen.height / 720f * 120f, GameController.instance.tranformPath[0].position.z), Quaternion.identity);
			cardnew.name = InitializeCard.instance._listPlayer[0].ListCardInHand[i].Name;
			cardnew.transform.localScale = Vector3.one;
			cardnew.transform.SetParent(PanelHand.transform);
			// Cards are centred on PanelHand using _listCard.Count. Example at width 1280 with 13
			// cards: card i goes to x + 87.5*i - 525, so from -525 to +525.
			iTween.MoveTo(cardnew, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + i * 87.5f * ((float)Screen.width / 1280f) - (_listCard.Count - 1) * ((float)Screen.width / 1280f) * 87.5f / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.15f, "easetype", iTween.EaseType.linear));
			// The CardController needs its card data because later lookups match hand objects by
			// _OfflineCard.Index.
			cardnew.GetComponent<CardController>()._OfflineCard = InitializeCard.instance._listPlayer[0].ListCardInHand[i];
			yield return new WaitForSeconds(0.15f);
			i++;
		}
		StartCoroutine(SortCardFirst());
	}

	/// <summary>
	/// Runs 1.4 s after the deal ends. The layout group is toggled, not set, so the result depends
	/// on its state at that moment; while enabled, a HorizontalLayoutGroup controls child
	/// positions.
	/// </summary>
	private IEnumerator SortCardFirst()
	{
		ImageCardGO.SetActive(value: false);
		yield return new WaitForSeconds(1.4f);
		groupPanel.enabled = !groupPanel.enabled;
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._chiabai);
		// Any selected card gets its first child put back at the card's own position and is taken
		// out of the selection before sorting.
		if (listCardSelect.Count != 0)
		{
			for (int i = 0; i < PanelHand.transform.childCount; i++)
			{
				for (int j = listCardSelect.Count - 1; j >= 0; j--)
				{
					if (listCardSelect[j].Index == PanelHand.transform.GetChild(i).GetComponent<CardController>()._OfflineCard.Index)
					{
						PanelHand.transform.GetChild(i).GetChild(0).gameObject.transform.position = new Vector3(PanelHand.transform.GetChild(i).position.x, PanelHand.transform.GetChild(i).position.y, PanelHand.transform.GetChild(i).position.z);
						RemoveCard(listCardSelect[j], listCardSelect);
					}
				}
			}
		}
		// The hand is rebuilt from the scene objects and not from _listCard, so it matches what is
		// shown.
		List<OfflineBaseCard> sort = new List<OfflineBaseCard>();
		for (int k = 0; k < PanelHand.transform.childCount; k++)
		{
			sort.Add(PanelHand.transform.GetChild(k).GetComponent<CardController>()._OfflineCard);
		}
		sort = InitializeCard.instance.SortCard(sort);
		for (int l = 0; l < sort.Count; l++)
		{
			for (int m = 0; m < PanelHand.transform.childCount; m++)
			{
				if (PanelHand.transform.GetChild(m).GetComponent<CardController>()._OfflineCard.Index == sort[l].Index)
				{
					iTween.MoveTo(PanelHand.transform.GetChild(m).gameObject, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + l * 87.5f * ((float)Screen.width / 1280f) - (_listCard.Count - 1) * ((float)Screen.width / 1280f) * 87.5f / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
					// The sibling index is set to the sorted position so hierarchy order follows
					// the visual order.
					PanelHand.transform.GetChild(m).SetSiblingIndex(l);
				}
			}
		}
	}

	/// <summary>
	/// Adds to and returns the same list that was passed in; a null card leaves the list unchanged.
	/// </summary>
	public List<OfflineBaseCard> SelectCard(OfflineBaseCard card, List<OfflineBaseCard> listCard)
	{
		if (card == null)
		{
			return listCard;
		}
		listCard.Add(card);
		return listCard;
	}

	/// <summary>
	/// Matches by Index but removes through List.Remove(card), which uses the card's own equality;
	/// a null card leaves the list unchanged.
	/// </summary>
	public List<OfflineBaseCard> RemoveCard(OfflineBaseCard card, List<OfflineBaseCard> listCard)
	{
		if (card == null)
		{
			return listCard;
		}
		for (int i = 0; i < listCard.Count; i++)
		{
			if (card.Index == listCard[i].Index)
			{
				listCard.Remove(card);
			}
		}
		return listCard;
	}

	/// <summary>
	/// Each call applies the next sort mode: SortCardHard, SortCardHard2, SortCardHard3 and then
	/// SortCard, and clears the selection first as SortCardFirst does.
	/// </summary>
	public void SordCardPosition()
	{
		MusicBackGround.instance.PlaySound(MusicBackGround.instance._chiabai);
		List<OfflineBaseCard> list = new List<OfflineBaseCard>();
		for (int i = 0; i < PanelHand.transform.childCount; i++)
		{
			list.Add(PanelHand.transform.GetChild(i).GetComponent<CardController>()._OfflineCard);
		}
		if (listCardSelect.Count != 0)
		{
			for (int j = 0; j < PanelHand.transform.childCount; j++)
			{
				for (int num = listCardSelect.Count - 1; num >= 0; num--)
				{
					if (listCardSelect[num].Index == PanelHand.transform.GetChild(j).GetComponent<CardController>()._OfflineCard.Index)
					{
						PanelHand.transform.GetChild(j).GetChild(0).gameObject.transform.position = new Vector3(PanelHand.transform.GetChild(j).position.x, PanelHand.transform.GetChild(j).position.y, PanelHand.transform.GetChild(j).position.z);
						RemoveCard(listCardSelect[num], listCardSelect);
					}
				}
			}
		}
		switch (isclick)
		{
		case 1:
		{
			list = InitializeCard.instance.SortCardHard(list);
			for (int m = 0; m < list.Count; m++)
			{
				for (int n = 0; n < PanelHand.transform.childCount; n++)
				{
					if (PanelHand.transform.GetChild(n).GetComponent<CardController>()._OfflineCard.Index == list[m].Index)
					{
						// Spacing here is 65 scaled by width/1280 with a fixed offset of 12*65/2 =
						// 390, the same as 780/2 in modes 3 and 4. Example at width 1280: card m
						// goes to x + 65*m - 390.
						iTween.MoveTo(PanelHand.transform.GetChild(n).gameObject, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + m * 65 * ((float)Screen.width / 1280f) - 12f * ((float)Screen.width / 1280f) * 65f / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
						PanelHand.transform.GetChild(n).SetSiblingIndex(m);
					}
				}
			}
			isclick++;
			break;
		}
		case 2:
		{
			list = InitializeCard.instance.SortCardHard2(list);
			for (int num2 = 0; num2 < list.Count; num2++)
			{
				for (int num3 = 0; num3 < PanelHand.transform.childCount; num3++)
				{
					if (PanelHand.transform.GetChild(num3).GetComponent<CardController>()._OfflineCard.Index == list[num2].Index)
					{
						iTween.MoveTo(PanelHand.transform.GetChild(num3).gameObject, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + num2 * 65 * ((float)Screen.width / 1280f) - 12f * ((float)Screen.width / 1280f) * 65f / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
						PanelHand.transform.GetChild(num3).SetSiblingIndex(num2);
					}
				}
			}
			isclick++;
			break;
		}
		case 3:
		{
			list = InitializeCard.instance.SortCardHard3(list);
			for (int num4 = 0; num4 < list.Count; num4++)
			{
				for (int num5 = 0; num5 < PanelHand.transform.childCount; num5++)
				{
					if (PanelHand.transform.GetChild(num5).GetComponent<CardController>()._OfflineCard.Index == list[num4].Index)
					{
						iTween.MoveTo(PanelHand.transform.GetChild(num5).gameObject, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + num4 * 65 * ((float)Screen.width / 1280f) - 780f * ((float)Screen.width / 1280f) / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
						PanelHand.transform.GetChild(num5).SetSiblingIndex(num4);
					}
				}
			}
			isclick++;
			break;
		}
		case 4:
		{
			list = InitializeCard.instance.SortCard(list);
			for (int num6 = 0; num6 < list.Count; num6++)
			{
				for (int num7 = 0; num7 < PanelHand.transform.childCount; num7++)
				{
					if (PanelHand.transform.GetChild(num7).GetComponent<CardController>()._OfflineCard.Index == list[num6].Index)
					{
						iTween.MoveTo(PanelHand.transform.GetChild(num7).gameObject, iTween.Hash("position", new Vector3(PanelHand.transform.position.x + num6 * 65 * ((float)Screen.width / 1280f) - 780f * ((float)Screen.width / 1280f) / 2f, PanelHand.transform.position.y, PanelHand.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
						PanelHand.transform.GetChild(num7).SetSiblingIndex(num6);
					}
				}
			}
			isclick = 1;
			break;
		}
		}
	}

	/// <summary>
	/// Returns null when leading. Otherwise it asks CheckController for a block or a follow set
	/// that uses the given card, and sets _HaveSuggestCard when one is found.
	/// </summary>
	public List<OfflineBaseCard> SuggestCardForPlayer(OfflineBaseCard card)
	{
		if (indexTurn == 0)
		{
			return null;
		}
		if (CheckController.instance.CheckAbleBlockListCard(lastCard))
		{
			List<OfflineBaseCard> list = CheckController.instance.CheckBlockCard(_listCard, lastCard, card);
			if (list != null)
			{
				_HaveSuggestCard = true;
				return list;
			}
		}
		else
		{
			// SuggestListCard is called once to test for a result and again to return it.
			if (CheckController.instance.SuggestListCard(_listCard, lastCard, card).Count != 0)
			{
				_HaveSuggestCard = true;
				return CheckController.instance.SuggestListCard(_listCard, lastCard, card);
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Called each step by FixedUpdate while following. It loads listCardTG into the selection once
	/// per suggestion, and when the selection is empty it resets the suggestion flags and
	/// listCardTG.
	/// </summary>
	public void SetUpListSelectCard()
	{
		if (_HaveSuggestCard && !_isSelectTG && listCardTG != null && listCardTG.Count != 0)
		{
			_isSelectTG = true;
			listCardSelect = new List<OfflineBaseCard>();
			// The selection and listCardTG then refer to the same list object, so changes to one
			// show in the other.
			listCardSelect = listCardTG;
		}
		if (listCardSelect.Count == 0 || listCardSelect == null)
		{
			_HaveSuggestCard = false;
			_isSelectTG = false;
			listCardTG = new List<OfflineBaseCard>();
		}
	}
}
