/// <summary>
/// Names of the scenes the menus switch to.
/// </summary>
public class SceneSwitcher
{
    public static string mainMenuSceneName = "MainMenu";
    public static string magazineSceneName = "Magazine";
    public static string preloadSceneName = "PreLoad";
}
