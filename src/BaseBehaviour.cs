/*
 * Base component that exposes this object's Chronos Timeline as time, looking it up on first read
 * and caching it.
 */
using UnityEngine;
using Chronos;

[RequireComponent(typeof(Timeline))]
public class BaseBehaviour : MonoBehaviour
{
    private Timeline _time;
    public Timeline time
    {
        get
        {
            if (_time == null)
            {
                _time = GetComponent<Timeline>();
            }
            

            return _time;
        }
    }
}
