/// <summary>
/// Load state of an ad; Undefined is the default value, 0.
/// </summary>
public enum M_AdLoadState
{
    Undefined,
    Loaded,
    Failed,
    InProgress,
}
