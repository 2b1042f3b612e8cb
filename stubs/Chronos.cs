// Stand-in for the Chronos time-control asset
using System.Collections.Generic;
using UnityEngine;

namespace Chronos;

public class Timekeeper
{
    public static Timekeeper instance;
    Dictionary<string, Clock> clocks = new();

    /// <summary>
    /// An unknown key makes a new clock at scale 1 here, unlike Chronos, which throws for an
    /// unknown global clock.
    /// </summary>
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
    List<(float at, bool repeatable, Occurrence occurrence)> done = new();

    // Going back past an occurrence undoes it; a repeatable one is done again forward
    void Update()
    {
        float before = time;
        time += Time.deltaTime * Timekeeper.instance.Clock(globalClockKey).localTimeScale;
        foreach (var (at, repeatable, occurrence) in done.ToArray())
            if (before >= at && time < at)
            {
                occurrence.Backward();
                if (!repeatable)
                    done.Remove((at, repeatable, occurrence));
            }
            else if (before < at && time >= at)
                occurrence.Forward();
    }

    public void Do(bool repeatable, Occurrence occurrence)
    {
        done.Add((time, repeatable, occurrence));
        occurrence.Forward();
    }
}
