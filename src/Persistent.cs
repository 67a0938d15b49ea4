/// <summary>
/// State that lives for the whole launch, across scene loads.
/// </summary>
public class Persistent
{
    /// <summary>
    /// True from launch until the first aim, which ends the tutorial.
    /// </summary>
    public static bool justLoadedGame = true;
}
