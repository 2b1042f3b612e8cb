using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Chronos;

public class EnemySpawner : MonoBehaviour
{
    public DOTweenPath enemyPrefab;
    public int amount;
    public float startDelay;
    public float delay;

    private DOTweenPath[] enemies;
    private UbhShotCtrl[] UShotScripts;
    
    // reference to the clock time
    private Clock clock;
    /// <summary>
    /// Builds a fresh pool of amount paused, inactive enemies. Also called again on each
    /// right-screen trigger.
    /// </summary>
    void Start()
    {
        // create the list of the enemies
        enemies = new DOTweenPath[amount];
        
        // create the list of the shooting scripts of the enemies
        UShotScripts = new UbhShotCtrl[amount];
        
        if (enemyPrefab)
        {
            for (int i = 0; i < amount; ++i)
            {
                // assign a spawn enemy to a created one
                enemies[i] = Instantiate(enemyPrefab, transform.position, Quaternion.identity, transform);
                // pause them when start of the game
                enemies[i].DOPause();
                
                // Kept inactive until spawnEnemies activates it.
                enemies[i].gameObject.SetActive(false);
                
                // assign the shooting script inside the enemy object that was instantiated
                UShotScripts[i] = enemies[i].GetComponent<UbhShotCtrl>();
            }
        }

        clock = Timekeeper.instance.Clock("Enemies");
    }
    
    // Update is called once per frame
    void Update()
    {
        // checking the time 
        if (clock.localTimeScale < 1)
        {
            // Every path is paused and shooting stopped while enemy time runs slow; nothing here
            // resumes them.
            for (int i = 0; i <  amount; ++i)
            {
                // pause the enemies path when the time is applied
                enemies[i].DOPause();
                
                // check if there is an enemy inside of the list to code not to crash
                if(UShotScripts[i])
                    // disable the shot controller script
                    UShotScripts[i].enabled = false;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Spawning and hiding are skipped while enemy time is slowed.
        if (clock.localTimeScale < 1)
            return;                 
        
        if (other.CompareTag("RightScreen"))
        {
            // Destroys the earlier instances and recreates the pool before spawning.
            foreach (var old in enemies)
                if (old)
                    Destroy(old.gameObject);
            Start();
             StartCoroutine("spawnEnemies");
        }
        
        // Past the left edge, enemies are only deactivated, not destroyed.
        if (other.CompareTag("LeftScreen"))
        {
            for (int i = 0; i < amount; ++i)
            {
                if (enemies[i] != null && enemies[i].gameObject != null)
                {
                    enemies[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Spawns one enemy every delay seconds after startDelay: startDelay 1, delay 0.5 and amount 3
    /// spawn at 1, 1.5 and 2 s. DOTogglePause starts a path only because each path is left paused.
    /// </summary>
    IEnumerator spawnEnemies()
    {
        // wait so it spawns randomly or with a little delay on the start
        yield return new WaitForSeconds(startDelay);

        // loop until all the enemies are spawned
        for (int i = 0; i < amount; ++i)
        {
            // set to start of the path
            enemies[i].DORewind();
            // toogle play pause after to star it
            // this help the twining path run after the camera panned 
            enemies[i].DOTogglePause();
            
            // activate the enemy
            enemies[i].gameObject.SetActive(true);
            
            // check is the enemy exist inside the list to code not to crash
            if(UShotScripts[i])
                // this makes it possible to start shooting
                UShotScripts[i].enabled = true;
            
            // wait so that the enemy spawn delays
            yield return new WaitForSeconds(delay);
        }
        
    }
}
