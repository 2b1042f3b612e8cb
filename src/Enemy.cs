using UnityEngine;
using DG.Tweening;
using Chronos;

public class Enemy : MonoBehaviour
{
    public int health = 1;
    private Timeline time;
    private GameObject RendererGo;
    private UbhShotCtrl shotController;
    public GameObject explotion_particle;
    // Start is called before the first frame update
    void Start()
    {
        time = GetComponent<Timeline>();
        // Requires a child named Renderer; Find returns null otherwise and reading gameObject
        // throws.
        RendererGo = transform.Find("Renderer").gameObject;
        shotController = GetComponent<UbhShotCtrl>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Each PlayerBullet hit costs one health; with health 1 the first hit destroys the enemy.
        if (other.CompareTag("PlayerBullet"))
        {
            // reudce the health of the enemy but for every bullet hit 
            --health;
            // check the enemy health
            if(health <= 0)
                // disble every enemy by calling the dissable function
                time.Do(false, new DisableOccurrence(gameObject));
            // if the enemy is alive still hit the enemy using thump sound
            else
            {
                // shake the enemy after gets hit 
                transform.DOShakeRotation(duration:0.35f,strength: 25,vibrato:30,randomness: 90,fadeOut:true);
                
                // apply the thump
                GameManager.Instance.AudioSource.PlayOneShot(GameManager.Instance.enemyThump);
            }
            // disable the bullet too
            time.Do(true, new DisableOccurrence(other.gameObject));
        }
    }
    public void ReEnable()
    {
        
        RendererGo.SetActive(true);
        GetComponent<Collider>().enabled = true;
        if (shotController)
            shotController.enabled = true;
    }

    // disable the enemy to make them appear out marge
    public void Disable()
    {
        // Hides the enemy and stops collisions without deactivating it, so ReEnable can restore
        // it. A new explosion is spawned on every call.
        RendererGo.SetActive(false);
        GetComponent<Collider>().enabled = false;    
        Instantiate(explotion_particle, transform.position, Quaternion.identity);
        
        // Enemies without a shot controller are allowed.
        if (shotController)
        {
            shotController.enabled = false;
        }
    }
}
