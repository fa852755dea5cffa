/// <summary>
/// The play style of one computer seat.
/// </summary>
[System.Serializable]
public class AIControl
{
    public int ID;
    public int LevelDefense;
    public int LevelAttack;
    public TypeBot LevelBot;
}
