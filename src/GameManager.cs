/*
 * Awake stores the manager in Instance, where its sound is read.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public AudioSource AudioSource;
    public AudioClip enemyThump;

    void Awake()
    {
        Instance = this;
    }
}
