// Stand-in for DOTween
using UnityEngine;

namespace DG.Tweening;

public class DOTweenPath : MonoBehaviour
{
    bool playing = true;
    public float elapsed;

    void Update()
    {
        if (playing)
            elapsed += Time.deltaTime;
    }

    public void DOPause() => playing = false;

    public void DORewind() => (elapsed, playing) = (0, false);

    public void DOTogglePause() => playing = !playing;
}

public static class ShortcutExtensions
{
    /// <summary>
    /// Vibrato, randomness and fadeOut are ignored and nothing is returned, unlike DOTween, which
    /// returns the tween.
    /// </summary>
    public static void DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
    {
        var shake = target.gameObject.AddComponent<Shake>();
        (shake.duration, shake.strength, shake.rest) = (duration, strength, target.eulerAngles);
    }
}

class Shake : MonoBehaviour
{
    public float duration, strength, elapsed;
    public Vector3 rest;

    void Update()
    {
        elapsed += Time.deltaTime;
        float left = elapsed >= duration ? 0 : strength * (1 - elapsed / duration);
        transform.eulerAngles = rest + new Vector3(0, 0, (System.Random.Shared.NextSingle() * 2 - 1) * left);
        enabled = left > 0;
    }
}
