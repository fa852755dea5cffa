/// <summary>
/// One playing card. Index is its overall strength (rank × 4 + suit), Point its rank's position in
/// InitializeCard.RANK_SYMBOLS.
/// </summary>
[System.Serializable]
public class OfflineBaseCard
{
    public int Index;
    public string Name;
    public int Point;
    public string Rank;
    public string Suit;
}
