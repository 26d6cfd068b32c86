using System.Collections.Generic;

/// <summary>
/// The UI texts by key, in English.
/// </summary>
public static class Localization
{
    private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
    {
        { "IDS_COMMON_22", "Challenge" },
        { "IDS_COMMON_23", "Level" },
        { "IDS_COMMON_24", "Unlock: " },
        { "IDS_COMMON_25", "The ninja you start with" },
        { "IDS_COMMON_26", "Level ninjas" },
        { "IDS_COMMON_27", "Challenge ninjas" },
        { "IDS_COMMON_28", "Video ninjas" },
        { "IDS_COMMON_29", "Watch a video to unlock" },
        { "IDS_COMMON_30", "Your level" },
    };

    /// <summary>
    /// An unknown key gives the key back.
    /// </summary>
    public static string Get(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
