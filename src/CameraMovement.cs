using UnityEngine;
using Chronos;

public class CameraMovement : MonoBehaviour
{
    public float speed;
    private Clock clock { get; set; }
    public bool pause;
    // Start is called before the first frame update
    private void Start()
    {
        // get the enemy time
        clock = Timekeeper.instance.Clock("Enemies");
    }

    // LateUpdate is called once per frame
    void LateUpdate()
    {
        // Scroll speed follows the enemy clock, so slowing enemy time slows the camera: a time
        // scale of 0.5 halves the speed.
        if (pause)
            return;
        // move the camera right on the X axis
        transform.Translate(Vector2.right * (Time.deltaTime * clock.localTimeScale) * speed); 
    }
}
