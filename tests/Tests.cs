/*
 * Checks the example level with xUnit, each test on a level rebuilt by the constructor and driven
 * with Program's Run, Trigger and Spawn. Results are read from active and enabled flags,
 * positions, path time and the played clips.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Xunit;
using static Program;

// Each job on a fresh level from the example
public class Tests
{
    public Tests() => Build();

    [Fact]
    public void CameraScrollsOnEnemyTimeUnlessPaused()
    {
        Run("slowed", 2, 0.5f);
        camera.pause = true;
        Run("paused", 1);
        // Speed 2 × 0.25 s × scale 0.5 × 2 frames gives 0.5; the paused frame adds nothing.
        Assert.Equal(0.5f, camera.transform.position.x);
    }

    [Fact]
    public void RightEdgeSpawnsOneByOneLeftEdgeHides()
    {
        Run("start", 1);
        var pool = Enemies();
        Trigger(spawner, right);
        var enemies = Enemies();
        Assert.NotEqual(pool, enemies);
        // This is lazy: the six frames run only when Assert.Equal enumerates it.
        var active = Enumerable.Range(0, 6).Select(_ => { Run("right edge", 1); return enemies.Count(e => e.activeSelf); });
        // The first enemy comes one second after the trigger, in the fourth frame, and the second
        // comes 0.5 s later.
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 2 }, active);
        Assert.True(enemies[0].GetComponent<DOTweenPath>().elapsed > 0);
        Trigger(spawner, left);
        Assert.DoesNotContain(enemies, e => e.activeSelf);
    }

    [Fact]
    public void SlowedEnemyTimeStopsEnemiesAndEdges()
    {
        var path = Spawn().GetComponent<DOTweenPath>();
        float elapsed = path.elapsed;
        Run("slowed", 1, 0.5f);
        Trigger(spawner, left);
        Assert.Equal(elapsed, path.elapsed);
        // The shooter is disabled while the object stays active.
        Assert.False(path.GetComponent<UbhShotCtrl>().enabled || !path.gameObject.activeSelf);
    }

    [Fact]
    public void BulletHitsShakeThenDestroyTheEnemy()
    {
        var enemy = Spawn();
        var thumps = GameManager.Instance.AudioSource.played;
        // The left edge adds no thump; only the bullet's hit does.
        Trigger(enemy, left);
        Trigger(enemy, bullet);
        Run("hit", 1);
        Assert.Equal(new[] { GameManager.Instance.enemyThump }, thumps);
        Assert.False(bullet.enabled || Shown(bullet));
        Assert.NotEqual(default, enemy.transform.eulerAngles);
        Trigger(enemy, bullet);
        Assert.Single(thumps);
        Assert.False(Shown(enemy) || enemy.GetComponent<Collider>().enabled || enemy.GetComponent<UbhShotCtrl>().enabled);
        Assert.True(enemy.gameObject.activeSelf);
        Assert.Equal(enemy.transform.position, GameObject.all.Last().transform.position);
    }

    [Fact]
    public void RewindReEnablesForwardRepeatsOnlyTheBullet()
    {
        var enemy = Spawn();
        Trigger(enemy, bullet);
        Trigger(enemy, bullet);
        Run("backwards", 1, -1);
        Assert.True(Shown(enemy) && Shown(bullet) && bullet.enabled && enemy.GetComponent<Collider>().enabled);
        Run("forward", 1);
        // Forward again, only the bullet is disabled again; the enemy's collider stays on.
        Assert.False(bullet.enabled || !enemy.GetComponent<Collider>().enabled);
    }
}
