/*
 * Builds a small level from the game's scripts and drives it by hand: Build creates every object,
 * Run steps quarter-second frames and prints a status line after each, and Trigger sends
 * OnTriggerEnter where physics would. State lives in static fields and in GameObject.all, so Build
 * must come first. Main spawns enemies, hits the first one twice, then runs the enemy clock
 * slowed, backwards and forward.
 */
using System;
using System.Linq;
using UnityEngine;
using Chronos;
using DG.Tweening;

// The start: builds the level, runs frames and sends what physics would
public static class Program
{
    public static CameraMovement camera;
    public static EnemySpawner spawner;
    public static Collider bullet, right, left;

    public static void Build()
    {
        // Time.time and the engine's set of started scripts are not reset, so time keeps counting
        // across rebuilds.
        GameObject.all.Clear();
        Timekeeper.instance = new Timekeeper();
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        (manager.AudioSource, manager.enemyThump) = (manager.gameObject.AddComponent<AudioSource>(), new AudioClip());
        camera = new GameObject("Camera").AddComponent<CameraMovement>();
        camera.speed = 2;
        var prefab = new GameObject("Enemy");
        // Copy keeps activeSelf, so every copy of the prefab starts inactive and its scripts skip
        // frames until it is activated.
        prefab.SetActive(false);
        new GameObject("Renderer").transform.SetParent(prefab.transform);
        prefab.AddComponent<Collider>();
        // Only enemies run on the clock that Run scales; the bullet's Timeline keeps the default
        // Global clock, which nothing here changes.
        prefab.AddComponent<Timeline>().globalClockKey = "Enemies";
        prefab.AddComponent<UbhShotCtrl>();
        var enemy = prefab.AddComponent<Enemy>();
        (enemy.health, enemy.explotion_particle) = (2, new GameObject("Explosion"));
        spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
        spawner.transform.position = new Vector3(10, 0, 0);
        spawner.enemyPrefab = prefab.AddComponent<DOTweenPath>();
        (spawner.amount, spawner.startDelay, spawner.delay) = (3, 1, 0.5f);
        var go = new GameObject("Bullet") { tag = "PlayerBullet" };
        bullet = go.AddComponent<Collider>();
        go.AddComponent<Timeline>();
        (go.AddComponent<EnemyBullet>().RendererGo = new GameObject("Renderer")).transform.SetParent(go.transform);
        right = new GameObject("Right") { tag = "RightScreen" }.AddComponent<Collider>();
        left = new GameObject("Left") { tag = "LeftScreen" }.AddComponent<Collider>();
    }

    // The spawner's latest pool
    public static GameObject[] Enemies() => GameObject.all.Where(g => g.name == "Enemy").TakeLast(spawner.amount).ToArray();

    /// <summary>
    /// An object without a Renderer child fails with a null reference.
    /// </summary>
    public static bool Shown(Component c) => c.transform.Find("Renderer").gameObject.activeSelf;

    // Sent by physics when other enters the target
    public static void Trigger(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerEnter", other);

    // Runs and prints quarter-second frames
    public static void Run(string what, int frames, float enemyTime = 1)
    {
        // Set on every call, so a call without enemyTime puts the enemy clock back to 1.
        Timekeeper.instance.Clock("Enemies").localTimeScale = enemyTime;
        for (int i = 0; i < frames; ++i)
        {
            Engine.Step(0.25f);
            var enemies = Enemies().Select(e => !e.activeSelf ? '-' : Shown(e.transform) ? 'o' : 'x');
            // The explosion count leaves out the Explosion object that Build made as the enemy's
            // particle.
            Console.WriteLine($"{what}: time {Time.time}, camera x {camera.transform.position.x}, enemies {string.Concat(enemies)},"
                + $" thumps {GameManager.Instance.AudioSource.played.Count}, explosions {GameObject.all.Count(g => g.name == "Explosion") - 1}");
        }
    }

    // The right edge reaches the spawner; returns its first enemy, started
    public static Enemy Spawn()
    {
        Run("start", 1);
        Trigger(spawner, right);
        // Five frames pass startDelay 1, which is four quarter-seconds, so the first enemy is out
        // when this returns.
        Run("right edge", 5);
        return Enemies()[0].GetComponent<Enemy>();
    }

    static void Main()
    {
        Build();
        Console.WriteLine("enemies: - inactive, o shown, x hidden");
        var enemy = Spawn();
        Trigger(enemy, bullet);
        Run("hit", 2);
        Trigger(enemy, bullet);
        Run("hit again", 2);
        Run("slowed", 2, 0.5f);
        // Scale -1 takes enemy time back 0.25 s a frame, so four frames undo one second.
        Run("backwards", 4, -1);
        Run("forward", 4);
        Trigger(spawner, left);
        Run("left edge", 1);
    }
}
