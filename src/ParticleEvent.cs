/// <summary>
/// Names the kind of event a particle effect belongs to.
/// </summary>
public enum ParticleEvent
{
    None = 0,
    Attack = 1,
    UI = 2,
}
