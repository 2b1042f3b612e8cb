// Stand-in for the Chronos time-control asset
using System.Collections.Generic;
using UnityEngine;

namespace Chronos;

public class Timekeeper
{
    public static Timekeeper instance;
    Dictionary<string, Clock> clocks = new();

    public Clock Clock(string key) => clocks.TryGetValue(key, out var clock) ? clock : clocks[key] = new Clock();
}

public class Clock
{
    public float localTimeScale = 1;
}

public abstract class Occurrence
{
    public abstract void Forward();
    public abstract void Backward();
}

public class Timeline : MonoBehaviour
{
    public string globalClockKey = "Global";
    public float time;

    void Update()
    {
        time += Time.deltaTime * Timekeeper.instance.Clock(globalClockKey).localTimeScale;
    }

    public void Do(bool repeatable, Occurrence occurrence)
    {
        occurrence.Forward();
    }
}
