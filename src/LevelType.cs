/// <summary>
/// Scenes gives NormalLevel to the LevelComplete scene and ChallengeLevel to ChallengComplete.
/// </summary>
public enum LevelType
{
    NormalLevel,
    ChallengeLevel
}
