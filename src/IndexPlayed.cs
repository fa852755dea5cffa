using System.Collections.Generic;

/// <summary>
/// One action in a trick; IsPlay false marks a pass that carries the previous play on.
/// </summary>
[System.Serializable]
public class IndexPlayed
{
    public int Index;
    public int IDPlayer;
    public List<OfflineBaseCard> ListCard;
    public bool IsPlay;
    public int IndexPlayedLast;
    public int CountChat;
}
