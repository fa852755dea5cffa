using System.Collections.Generic;

/// <summary>
/// A round as GameController saves it: the seats, the trick so far, the cards on the table and
/// whose turn it is.
/// </summary>
[System.Serializable]
public class Room
{
    public List<Player> listPlayer;
    public List<OfflineBaseCard> lastCard;
    public List<IndexPlayed> listTurn;
    public int indexPlay;
    public int IndexPlayedLast;
    public int indexWin;
    public bool isGameOver;
}
