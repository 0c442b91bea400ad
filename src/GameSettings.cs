/// <summary>
/// Settings shared across scenes: the mouse sensitivity the options panel sets and the last error
/// the menu met.
/// </summary>
public static class GameSettings
{
    public static float mouseSensitivity;
    public static string errorText;
}
