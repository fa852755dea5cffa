public enum TypeBot
{
    Normal,
    Attack,
    Defense
}

/// <summary>
/// How GameController starts the MainPlay scene.
/// </summary>
public enum TypePlay
{
    NewGame,
    Resume,
    Continue
}

/// <summary>
/// A seat's part in the current trick. None, set at each new trick, reads as Played, so every
/// seat may answer again.
/// </summary>
public enum StatusPlayer
{
    Played,
    NoPlay,
    DontPlay,
    GO,
    None = Played
}

/// <summary>
/// The kind of a set of cards; None (0) is not a combination.
/// </summary>
public enum EventID
{
    None,
    Single,
    CardPig,
    DoubleCard,
    DoublePig,
    TripleCard,
    TriplePig,
    FourCard,
    ThreeStraight,
    FourStraight,
    FiveStraight,
    SixStraight,
    SevenStraight,
    EightStraight,
    NineStraight,
    TenStraight,
    ElevenStraight,
    TwelveStraight,
    ThreeDoubleCardStraight,
    FourDoubleCardStraight,
    FiveDoubleCardStraight,
    SixDoubleCardStraight,
    SameSame
}
