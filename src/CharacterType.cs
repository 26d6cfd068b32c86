/// <summary>
/// Three categories, numbered 0 to 2 in declared order, starting with NormalLevel.
/// </summary>
public enum CharacterType
{
    NormalLevel,
    Challenge,
    WatchVideo
}
