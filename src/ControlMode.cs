/// <summary>
/// Chooses between simple and touch control schemes, numbered from one.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2,
}
