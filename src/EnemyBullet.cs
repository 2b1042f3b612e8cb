/*
 * Hides or restores a bullet by switching its optional renderer object and its collider together,
 * so it stops or resumes colliding.
 */
using UnityEngine;
using Chronos;

public class EnemyBullet : BaseBehaviour
{
    public GameObject RendererGo;
    public void ReEnable()
    {
        RendererGo?.SetActive(true);
        GetComponent<Collider>().enabled = true;
    }
    public void Disable()
    {
        RendererGo?.SetActive(false);
        GetComponent<Collider>().enabled = false;
    }
}
