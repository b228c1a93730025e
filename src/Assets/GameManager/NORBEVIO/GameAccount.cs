/// <summary>
/// Enum naming one of four game accounts.
/// </summary>
public enum GameAccount
{
    OXOAPPS,
    NORBEVIO,
    SYNELIO3D,
    HAPPYBG
}
