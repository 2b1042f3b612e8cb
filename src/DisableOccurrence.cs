using UnityEngine;
using Chronos;

// Disables an object forward in time and enables it again backward
public class DisableOccurrence : Occurrence
{
    private GameObject target;

    public DisableOccurrence(GameObject target)
    {
        this.target = target;
    }

    public override void Forward()
    {
        target.SendMessage("Disable");
    }

    public override void Backward()
    {
        target.SendMessage("ReEnable");
    }
}
