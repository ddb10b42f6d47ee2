/// <summary>
/// A static string that outlives scene loads; tests expect ChangeScene to store the scene left.
/// </summary>
public static class GlobalVar
{
    public static string gPrevLevel;
}
