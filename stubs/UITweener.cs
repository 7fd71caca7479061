// Stand-in for the UI tween kit (TweenPosition, TweenRotation), not the kit's code: while enabled, a
// tween moves from its from value to its to value over duration, forward or back, then disables
// itself unless it loops. It runs on unscaled time, so paused menus still slide.
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public bool loop;
    float factor;
    Direction direction = Direction.Forward;

    protected abstract void Sample(float t);

    void Update()
    {
        factor += (int)direction * Time.unscaledDeltaTime / duration;
        if (loop && (factor > 1f || factor < 0f)) factor -= (int)direction;
        factor = System.Math.Clamp(factor, 0f, 1f);
        Sample(factor);
        if (!loop && factor == (direction == Direction.Forward ? 1f : 0f)) enabled = false;
    }

    public void ResetToBeginning()
    {
        factor = direction == Direction.Forward ? 0f : 1f;
        Sample(factor);
    }

    public void PlayForward()
    {
        direction = Direction.Forward;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = Direction.Reverse;
        enabled = true;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float t) => transform.localPosition = Vector3.Lerp(from, to, t);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float t) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
}
