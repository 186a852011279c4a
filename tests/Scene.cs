using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects a scene would hold; the stand-in loads them together on the first frame.</summary>
static class Scene
{
    public static GameObject Go(string name, float x = 0, float y = 0, float z = 0, string tag = null, string layer = null, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        if (layer != null) go.layer = LayerMask.NameToLayer(layer);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static BoxCollider Box(this GameObject go, float size = 1f, bool trigger = false)
    {
        return go.Add<BoxCollider>(b => { b.size = Vector3.one * size; b.isTrigger = trigger; });
    }

    /// <summary>A bare player: tagged body and input, no controller.</summary>
    public static GameObject Walker(float x, float z)
    {
        GameObject p = Go("Player", x, 0, z, "Player", "Player");
        p.Box();
        p.Add<PlayerInput>();
        return p;
    }

    public static AudioClip Clip(string name = "clip", float length = 1f) { return new AudioClip(name, length); }

    /// <summary>An enemy as the levels hold it: body, detection zone, agent, eyes, voice and animator.</summary>
    public static EnemyController Enemy(float x, float z, params Vector3[] waypoints)
    {
        GameObject e = Go("Enemy", x, 0, z, "Enemy", "Enemy");
        e.Box(1, true);
        e.Add<Rigidbody>();
        e.Add<NavMeshAgent>();
        e.Add<Animator>();
        e.Add<AudioSource>(a => { a.clip = Clip("voice"); a.loop = true; });
        Go("Detection", x, 0, z, parent: e).Add<SphereCollider>(s => { s.radius = 5; s.isTrigger = true; });
        GameObject l = Go("LeftEye", parent: e), r = Go("RightEye", parent: e);
        e.Add<EnemyMovement>(m => { m.waypoints = waypoints.Select(w => Go("W", w.x, w.y, w.z).transform).ToArray(); m.patrolSpeed = 2; m.targetSpeed = 4; });
        e.Add<EnemyAesthetics>(a => { a.leftEye = l; a.rightEye = r; });
        return e.Add<EnemyController>(ec => ec.visionRange = 10);
    }

    /// <summary>The player as the levels hold it: controller, input, interactions, stamina, audio, a
    /// main camera at eye height, its collider and body.</summary>
    public static GameObject Player(float x = 0, float z = 0)
    {
        GameObject p = Go("Player", x, 0, z, "Player", "Player");
        p.Box(1f);
        p.Add<Rigidbody>(r => r.isKinematic = true);
        p.Add<FirstPersonController>();
        p.Add<PlayerInput>(i => i.bulletOrigin = p.transform);
        p.Add<PlayerInteractions>();
        p.Add<PlayerStamina>();
        p.Add<PlayerAudio>(a =>
        {
            a.heavyBreath = Clip("breath"); a.gunShot = Clip("shot"); a.lightExplosion = Clip("burst");
            a.gunClick = Clip("click"); a.flashlight = Clip("flashlight"); a.absorbLight = Clip("absorb");
        });
        GameObject cam = Go("Camera", x, 0.5f, z, "MainCamera", parent: p);
        p.GetComponent<PlayerInteractions>().cam = cam.Add<Camera>();
        return p;
    }

    /// <summary>The light gun in the player's hand, muzzle first, with its bullet, burst and absorbed-light prefabs.</summary>
    public static PlayerLightGun Gun(GameObject player, int ammo)
    {
        Vector3 at = player.transform.position;
        GameObject gun = Go("LightGun", at.x, 0.5f, at.z + 0.3f, parent: player.transform.GetChild(0).gameObject);
        Go("Muzzle", at.x, 0.5f, at.z + 0.8f, parent: gun);
        gun.Box(0.3f, true);
        GameObject burst = Go("LightBurst");
        burst.Add<Light>(l => l.intensity = 0);
        burst.Add<UnityEngine.AI.NavMeshObstacle>();
        burst.Add<LightBulletExplosion>();
        GameObject bullet = Go("LightBullet", layer: "LightBullet");
        bullet.Add<SphereCollider>(c => c.radius = 0.1f);
        bullet.Add<Rigidbody>();
        bullet.Add<LightBullet>(b => b.pointLight = burst);
        GameObject absorbed = Go("ExtinguishBullet", layer: "ExtinguishBullet");
        absorbed.Add<SphereCollider>(c => { c.radius = 0.1f; c.isTrigger = true; });
        absorbed.Add<ExtinguishingBullet>(b => b.bulletSpeed = 10);
        Host.MarkPrefab(burst);
        Host.MarkPrefab(bullet);
        Host.MarkPrefab(absorbed);
        return gun.Add<PlayerLightGun>(g => { g.ammo = ammo; g.bulletSpeed = 10; g.lightBullet = bullet; g.extinguishBulletPrefab = absorbed; });
    }

    /// <summary>A light source: its charge as its first child, its orb above, a trigger to reach it from.</summary>
    public static LightSourceGenerator Source(float x, float z, int charge, float reach = 4f)
    {
        GameObject go = Go("LightSource", x, 0.5f, z, layer: "LightSourceGenerator");
        go.Box(reach, true);
        go.Add<Animator>();
        LightSourceGeneratorLights lights = Go("Charge", x, 0.5f, z, parent: go).Add<LightSourceGeneratorLights>(l => l.charge = charge);
        GameObject orb = Go("Orb", x, 1.2f, z, parent: go);
        return go.Add<LightSourceGenerator>(s => { s.lights = lights; s.powerOrb = orb; });
    }

    /// <summary>A torch: flame (with its sound) and ambient light as its first two children.</summary>
    public static Torch Torch(string name = "Torch", GameObject parent = null)
    {
        GameObject t = Go(name, parent: parent);
        Go("Flame", parent: t).Add<AudioSource>();
        Go("Ambient", parent: t);
        return t.Add<Torch>();
    }

    /// <summary>The game manager with its waves and the elevator it powers.</summary>
    public static GameManager Manager()
    {
        GameObject lamp = Go("Lamp");
        lamp.Add<Renderer>();
        NewElevator elev = Go("Elevator").Add<NewElevator>(n => n.Light1 = n.Light2 = n.Light3 = n.Light4 = lamp);
        return Go("GameManager").Add<GameManager>(g =>
        {
            g.elev = elev; g.turningBodies = Go("Bodies").Add<Animator>();
            g.LevelOneEnemyContainer = Go("W1"); g.LevelTwoEnemyContainer = Go("W2"); g.LevelThreeEnemyContainer = Go("W3"); g.LevelFourEnemyContainer = Go("W4");
        });
    }

    /// <summary>A press on a frame with no physics step, then a frame with one, as at 100 frames a second.</summary>
    public static void Click(KeyCode key)
    {
        Host.Press(key);
        Host.Step(0.01f);
        Host.Release(key);
        Host.Step(0.01f);
    }

    public static bool Played(string clip)
    {
        foreach (GameObject o in Host.Objects)
        {
            AudioSource s = o.GetComponent<AudioSource>();
            if (o.name == "One shot audio" && s.clip != null && s.clip.name == clip) return true;
        }
        return false;
    }
}

static class Walk
{
    /// <summary>Puts the object at the point and runs one fixed step there, as walking in would.</summary>
    public static void To(this GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        Host.Step();
    }
}
