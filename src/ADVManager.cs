/*
 * Turns each screen-show or button-press call into a fixed event string and passes it to Report,
 * which writes it to Unity's console. Because it derives from XSingleton, callers reach one shared
 * object through ADVManager.Instance, which is created on first use. It holds no state, so the
 * calls need no particular order.
 */
using Scripts;

/// <summary>
/// The game's analytics events: X_Show when a screen or page shows, X_Click... when a button is
/// pressed. There is no analytics service to call, so each event is only logged.
/// </summary>
public class ADVManager : XSingleton<ADVManager>
{
    /// <summary>
    /// The event string is the method's own name. The three Skin_Click methods further down differ
    /// only in that they append their id.
    /// </summary>
    public void Home_Show() { Report("Home_Show"); }
    public void Start_Clicklevels() { Report("Start_Clicklevels"); }
    public void Start_Clickchallenges() { Report("Start_Clickchallenges"); }
    public void Skin_Clickhome() { Report("Skin_Clickhome"); }
    public void Skin_Clicklevels() { Report("Skin_Clicklevels"); }
    public void Skin_Clickchallenges() { Report("Skin_Clickchallenges"); }
    public void Skin_ShowLevels() { Report("Skin_ShowLevels"); }
    public void Skin_ShowChallengs() { Report("Skin_ShowChallengs"); }
    public void Skin_ShowWatch() { Report("Skin_ShowWatch"); }
    public void Challenges_Show() { Report("Challenges_Show"); }
    public void Back_Clicklevels() { Report("Back_Clicklevels"); }
    public void Back_Clickchallenges() { Report("Back_Clickchallenges"); }
    public void No_ADS_Clicklevels() { Report("No_ADS_Clicklevels"); }
    public void No_ADS_Clickchallenges() { Report("No_ADS_Clickchallenges"); }
    public void Play_ShowLevels() { Report("Play_ShowLevels"); }
    public void Play_ShowChallengs() { Report("Play_ShowChallengs"); }
    public void Pause_Clicklevels() { Report("Pause_Clicklevels"); }
    public void Pause_Clickchallenges() { Report("Pause_Clickchallenges"); }
    public void Pause_Keep_Clicklevels() { Report("Pause_Keep_Clicklevels"); }
    public void Pause_Keep_Clickchallenges() { Report("Pause_Keep_Clickchallenges"); }
    public void Pause_Return_Clicklevels() { Report("Pause_Return_Clicklevels"); }
    public void Pause_Return_Clickchallenges() { Report("Pause_Return_Clickchallenges"); }
    /// <summary>
    /// The id follows a space; Levels_Skin_Click(3) reports "Levels_Skin_Click 3".
    /// </summary>
    public void Levels_Skin_Click(int id) { Report("Levels_Skin_Click " + id); }
    public void Challenges_Skin_Click(int id) { Report("Challenges_Skin_Click " + id); }
    public void Watch_Skin_Click(int id) { Report("Watch_Skin_Click " + id); }

    private void Report(string eventName)
    {
        // Utils.Log wraps the text in a rich-text colour tag. Home_Show reaches Debug.Log as
        // "<color=yellow>ADV event: Home_Show</color>".
        Utils.Log("ADV event: " + eventName, "yellow");
    }
}
