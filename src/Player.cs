using System.Collections.Generic;

/// <summary>
/// One seat of a saved round: its hand, its score and whether its finishing points are added.
/// </summary>
[System.Serializable]
public class Player
{
    public int Index;
    public float Score;
    public string Name;
    public List<OfflineBaseCard> ListCardInHand;
    public bool isAddScore;
}
