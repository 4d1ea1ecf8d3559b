/// <summary>
/// Settings of the game shared between scenes.
/// </summary>
public class GameParametrs
{
    /// <summary>
    /// 2 easy, 1 normal, 0 hard, -1 unreal, as DifficultMenu sets it.
    /// </summary>
    public static int DIFFICULT = 1;
}
