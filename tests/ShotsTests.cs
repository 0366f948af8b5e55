/*
 * Plays short shooting scenes and asserts how much health each target has left, so the expected
 * numbers record the damage for each bullet kind and target kind. Each test builds its scene with
 * the helpers at the bottom. BulletPrefab makes an inactive template and Fire clones it at a lane
 * start. Gun wires an enemy gun, and Target wires a one by one enemy with its animator, sounds,
 * material and blood. The tests then advance time with Host and read the fields back. Lanes sit
 * three units apart in y, so a shot fired along one row meets only the target on that row.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Shots and damage: guns fire Bullet and bullet_hero clones that fly the way they face and hurt what they hit.</summary>
public class ShotsTests : World
{
    [Fact]
    public void ATurretsBulletsFlyTheWayItFacesAndTakeOffTheirDamage()
    {
        Enemy1 guard = Target<Enemy1>(6, 0, 100);
        PlayerHealth dude = Hero<PlayerMovement>("DUDE", -6, 0).BulletStates;
        TUREL_SHOOT turret = Gun<TUREL_SHOOT>(0, "Bullet");
        // The run of 0.45 seconds is shorter than the 0.5 fire rate, and over it the guard is
        // expected to drop from 100 to 70.
        turret.FireRate = 0.5f;
        turret.SHOOT = true;
        Host.Run(0.45f);
        Assert.Equal(70, guard.Health);
        Assert.True(guard.BeenShooted);
        Assert.True(turret.ShootingSound.isPlaying);

        turret.SHOOT = false;
        Host.Frame();
        Assert.False(turret.ShootingSound.isPlaying);
        // Turning the turret 180 degrees about y moves its fire point from local x 1 to world x
        // -1, which aims it at the hero at x -6. The guard staying at 70 shows that no later shot
        // went right.
        turret.transform.rotation = Quaternion.Euler(0, 180, 0);
        turret.SHOOT = true;
        Host.Run(0.45f);
        Assert.Equal(45, dude.Health);
        Assert.True(dude.BeenShooted);
        Assert.Equal(70, guard.Health);
        // Every bullet is expected to be spent on a hit, so none remain in the scene.
        Assert.Empty(Object.FindObjectsOfType<Bullet>());
    }

    [Fact]
    public void TheSwatGunnersShotLoopSoundsAgainOnEachBurst()
    {
        SWAT_SECOND_FIRE swat = Gun<SWAT_SECOND_FIRE>(0, "Bullet");
        swat.SHOOT = true; // as the street scene starts it; STREET_OUT stops it
        Host.Frame();
        Assert.True(swat.ShootingSound.isPlaying);
        swat.SHOOT = false;
        Host.Frame();
        Assert.False(swat.ShootingSound.isPlaying);
        swat.SHOOT = true;
        Host.Frame();
        Assert.True(swat.ShootingSound.isPlaying);
    }

    [Fact]
    public void EachTargetTakesTheDamageItsBulletCodeSets()
    {
        GameObject bullet = BulletPrefab<Bullet>("Bullet"), hero = BulletPrefab<bullet_hero>("bullet_hero");
        Enemy2 guard = Target<Enemy2>(5, 0, 100);
        EnemyHead head = Target<EnemyHead>(5, 3, 100);
        hipster_health hipster = Target<hipster_health>(5, 6, 100);
        Blob_Slick_Basement blob = Target<Blob_Slick_Basement>(5, 9, 100);
        Enemy_Universe boss = Target<Enemy_Universe>(5, 12, 100);
        PlayerHealth dude = Hero<PlayerMovement>("DUDE", 5, 15).BulletStates;
        Enemy2 clone = Target<Enemy2>(5, 18, 100, "ENEMYCLONE");
        Host.Frame();
        foreach (GameObject shot in new[] { bullet, hero })
        {
            // Each bullet kind is fired once down all seven lanes before its run. Each total is
            // therefore what one Bullet plus one bullet_hero took off 100: 60 from each Enemy2,
            // the head and the boss, 30 from the hipster, 20 from the blob and 55 from the hero.
            foreach (float y in new[] { 0f, 3, 6, 9, 12, 15, 18 }) Fire(shot, 0, y);
            Host.Run(0.4f);
        }

        Assert.Equal(40, guard.Health);
        Assert.Equal(40, head.Health);
        Assert.Equal(70, hipster.Health);
        Assert.Equal(80, blob.Health);
        Assert.Equal(40, boss.Health);
        Assert.Equal(45, dude.Health);
        Assert.Equal(40, clone.Health);
        // Prefabs keep their own names, so only fired copies end in (Clone), and none of them may
        // remain.
        Assert.DoesNotContain(Object.FindObjectsOfType<Rigidbody2D>(), b => b.name.EndsWith("(Clone)"));

        Assert.Equal(90, guard.BloodHit.particleCount);
        // Target puts the blood at local x -2, which is world x 3, so x 5 means the hit code moved
        // it onto the guard. The guard's left face is at 4.5, and the recorded bulletPoint is
        // expected near it.
        Assert.Equal(5f, guard.BloodHit.transform.position.x);
        Assert.InRange(guard.bulletPoint.x, 4f, 4.6f);
        Assert.Equal(90, head.BloodHit.particleCount);
        Assert.Equal(200, blob.BloodHit.particleCount);
        Assert.True(hipster.BeenShooted);
        Assert.True(hipster.HurtedSound.isPlaying);
    }

    [Fact]
    public void KillingHitsRunEachEnemysDeathAndADeadGuardLetsBulletsThrough()
    {
        GameObject bullet = BulletPrefab<Bullet>("Bullet");
        PlayerHealth dude = Hero<PlayerMovement>("DUDE", -10, 0).BulletStates;
        // Lowered to 20 so that the later check for 100 shows the kills restored the hero's
        // health. At x -10 he stands behind every shot, which all start at x 0 and fly right.
        dude.Health = 20;
        Enemy1 first = Target<Enemy1>(5, 0, 30);
        Enemy2 guard = Target<Enemy2>(5, 3, 30);
        // Three units beyond the guard on the same lane, this target can only be reached once the
        // dead guard's polygon collider is off.
        Enemy1 behind = Target<Enemy1>(8, 3, 100);
        EnemyHead head = Target<EnemyHead>(5, 6, 30);
        Blob_Slick_Basement blob = Target<Blob_Slick_Basement>(5, 9, 10);
        Host.Frame();
        foreach (float y in new[] { 0f, 3, 6, 9 }) Fire(bullet, 0, y);
        Host.Run(0.4f);

        Assert.False(first.CharacterisLiveB);
        Assert.False(first.AnimatorEnemy.GetBool("beenShoot"));
        Assert.True(guard.guardisdead);
        Assert.True(guard.AnimatorEnemy.GetBool("Dead"));
        Assert.False(guard.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(100, behind.Health);
        Assert.True(head.guardisdead);
        Assert.Equal(100, dude.Health);
        Assert.True(blob.BlobDie);
        Assert.True(blob.GetComponent<Animator>().GetBool("Dead"));

        // A second shot down the guard's lane now passes the disabled collider and takes 30 off
        // the target behind it, from 100 to 70.
        Fire(bullet, 0, 3);
        Host.Run(0.5f);
        Assert.Equal(70, behind.Health);
        blob.SendMessage("SelfDestroy");
        Host.Frame();
        // Unity's overloaded == reports a destroyed component as null.
        Assert.True(blob == null);
    }

    [Fact]
    public void BoundsMoverAndFlipperMarkersLetBothBulletsPassButAWallSpendsThem()
    {
        GameObject bullet = BulletPrefab<Bullet>("Bullet"), hero = BulletPrefab<bullet_hero>("bullet_hero");
        // Each marker is a trigger 20 units tall centred at y 5, so it spans y -5 to 15 and
        // crosses all three lanes at x 2, 3 and 4, ahead of the targets at x 7.
        foreach (var (tag, x) in new[] { ("bounds", 2f), ("Mover", 3f), ("Flipper", 4f) })
        {
            var marker = new GameObject(tag) { tag = tag };
            marker.transform.position = new Vector3(x, 5, 0);
            var box = marker.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(0.5f, 20);
        }
        // The wall is a solid box of the default 1 by 1 size on lane 6, placed between the third
        // shot and the target at x 12.
        var wall = new GameObject("Wall");
        wall.transform.position = new Vector3(10, 6, 0);
        wall.AddComponent<BoxCollider2D>();
        Enemy1 a = Target<Enemy1>(7, 0, 100), b = Target<Enemy1>(7, 3, 100), behindWall = Target<Enemy1>(12, 6, 100);
        Host.Frame();
        Fire(bullet, 0, 0);
        Fire(hero, 0, 3);
        Fire(bullet, 0, 6);
        Host.Run(0.8f);

        // One Bullet and one bullet_hero each take 30 from an Enemy1 even after passing every
        // marker.
        Assert.Equal(70, a.Health);
        Assert.Equal(70, b.Health);
        Assert.Equal(100, behindWall.Health);
        Assert.Empty(Object.FindObjectsOfType<Bullet>());
    }

    [Fact]
    public void ParticleHitsTakeOffTheirKillPower()
    {
        PlayerHealth dude = Hero<PlayerMovement>("DUDE", 0, 0).BulletStates;
        BloodBlev blood = Add<BloodBlev>("Blood_Blev");
        blood.KillPower = 20;
        SMOKE_KILL smoke = Add<SMOKE_KILL>("Smoke");
        smoke.KillPower = 15;
        Enemy_Universe boss = Target<Enemy_Universe>(5, 0, 100), marked = Target<Enemy_Universe>(5, 3, 100, "Mover");
        Host.Frame();
        // The collision callback is sent directly, with the hit object as its argument.
        blood.SendMessage("OnParticleCollision", dude.gameObject);
        blood.SendMessage("OnParticleCollision", boss.gameObject);
        smoke.SendMessage("OnParticleCollision", boss.gameObject);
        smoke.SendMessage("OnParticleCollision", marked.gameObject);
        smoke.SendMessage("OnParticleCollision", dude.gameObject);

        // The totals show which source hurts whom: the hero loses only the blood's 20, the boss
        // only the smoke's 15, and the Mover-tagged boss nothing.
        Assert.Equal(80, dude.Health);
        Assert.True(dude.BeenShooted);
        Assert.Equal(85, boss.Health);
        Assert.Equal(100, marked.Health);
    }

    [Fact]
    public void AGlassBreaksOnceOnTheFirstEnemyBullet()
    {
        GameObject bullet = BulletPrefab<Bullet>("Bullet"), hero = BulletPrefab<bullet_hero>("bullet_hero");
        ShootChecker glass = Add<ShootChecker>("Glass");
        glass.transform.position = new Vector3(5, 0, 0);
        glass.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        glass.Smash = glass.gameObject.AddComponent<AudioSource>();
        glass.Partic1 = glass.gameObject.AddComponent<ParticleSystem>();
        glass.Partic2 = new GameObject("Shards").AddComponent<ParticleSystem>();
        glass.Partic3 = new GameObject("Dust").AddComponent<ParticleSystem>();
        Host.Frame();
        // A hero bullet is expected to pass without breaking the glass; only the enemy Bullet
        // breaks it.
        Fire(hero, 0, 0);
        Host.Run(0.4f);
        Assert.False(glass.Breacked);

        Fire(bullet, 0, 0);
        Host.Run(0.4f);
        Assert.True(glass.Breacked);
        Assert.True(glass.Smash.isPlaying);
        Assert.Equal(new[] { 25, 35, 20 }, new[] { glass.Partic1, glass.Partic2, glass.Partic3 }.Select(p => p.particleCount));
        // A further Bullet leaves Partic1 at 25, so the burst is emitted only on the first break.
        Fire(bullet, 0, 0);
        Host.Run(0.4f);
        Assert.Equal(25, glass.Partic1.particleCount);
        Assert.Empty(Object.FindObjectsOfType<Bullet>());
    }

    // ---- the scene's parts ----

    /// <summary>A bullet prefab: a kinematic body with a small trigger box, kept under an inactive parent.</summary>
    static GameObject BulletPrefab<T>(string name) where T : MonoBehaviour
    {
        // Each call makes a fresh inactive parent, so the template itself never runs its scripts
        // or collides. Instantiate without a parent puts active copies at the scene root.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var go = new GameObject(name);
        go.transform.SetParent(prefabs.transform);
        var rb = go.AddComponent<Rigidbody2D>();
        // The body is kinematic, so neither gravity nor collisions move it, and the bullet script
        // moves it through rb.
        rb.isKinematic = true;
        var box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.3f, 0.1f);
        // The script's public rb field is set by reflection, so T must declare one. Otherwise
        // GetField returns null and the call throws.
        typeof(T).GetField("rb").SetValue(go.AddComponent<T>(), rb);
        return go;
    }

    static void Fire(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>An enemy gun facing right with its fire point ahead, its bullet and splash prefabs, animator and sound.</summary>
    static T Gun<T>(float y, string bullet) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(0, y, 0);
        go.AddComponent<Animator>();
        T gun = Add<T>(go);
        var point = new GameObject("FirePoint").transform;
        point.SetParent(go.transform, false);
        // The fire point sits one unit ahead on local x, so rotating the gun carries it to the
        // other side.
        point.localPosition = new Vector3(1, 0, 0);
        GameObject prefab = BulletPrefab<Bullet>(bullet);
        var splash = new GameObject("Splash");
        // The splash shares the inactive parent, so it also stays a template.
        splash.transform.SetParent(prefab.transform.parent);
        typeof(T).GetField("FirePoint").SetValue(gun, point);
        typeof(T).GetField("Bullet").SetValue(gun, prefab);
        typeof(T).GetField("SplashShoot").SetValue(gun, splash);
        // Every public AudioSource field gets its own source on the gun, and the tests read
        // ShootingSound.isPlaying from it.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            f.SetValue(gun, go.AddComponent<AudioSource>());
        return gun;
    }

    /// <summary>
    /// A 1 by 1 target (Enemy2's collider is its polygon) wired as the level wires it: its animator,
    /// sounds, flash material, blood particles beside it, and itself as the guard body.
    /// </summary>
    static T Target<T>(float x, float y, int health, string tag = "Untagged") where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        // Enemy2 gets a polygon collider, which the death test later expects to be disabled.
        if (typeof(T) == typeof(Enemy2)) go.AddComponent<PolygonCollider2D>();
        else go.AddComponent<BoxCollider2D>();
        var animator = go.AddComponent<Animator>();
        T target = Add<T>(go);
        // Public fields are wired by type. Every Animator field shares the one animator, every
        // AudioSource field gets a new source, and every GameObject field points back at the
        // target itself.
        foreach (var f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(Animator)) f.SetValue(target, animator);
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(target, go.AddComponent<AudioSource>());
            else if (f.FieldType == typeof(Material)) f.SetValue(target, new Material());
            else if (f.FieldType == typeof(GameObject)) f.SetValue(target, go);
            else if (f.FieldType == typeof(ParticleSystem))
            {
                var blood = new GameObject("Blood");
                blood.transform.SetParent(go.transform, false);
                // The blood starts two units left of the target and half a unit up, so a check of
                // its position shows whether the hit code moved it.
                blood.transform.localPosition = new Vector3(-2, 0.5f, 0);
                f.SetValue(target, blood.AddComponent<ParticleSystem>());
            }
        }
        // Health is written last, by reflection on a public field of that name, to set the
        // starting value each test asserts from.
        typeof(T).GetField("Health").SetValue(target, health);
        return target;
    }
}
