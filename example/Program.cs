// The start: plays Unity's part for one scene built from the game's own classes. The player
// absorbs light from a light source, fires it into a generator until it is full, and the game
// level and the elevator's power rise.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;

static class Program
{
    /// <summary>
    /// Parents first with worldPositionStays false, then sets the world position, so every position
    /// passed here is in world space even for a child: the camera at (0, 0.5, 0) sits 0.5 above the
    /// player's origin. A null layer keeps the default layer; otherwise the name is looked up in
    /// the project's TagManager layer list.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string layer = null, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.position = position;
        if (layer != null) go.layer = LayerMask.NameToLayer(layer);
        return go;
    }

    /// <summary>
    /// Gives the object a cube collider with edges of size units, centred on it; trigger colliders
    /// report overlaps instead of blocking.
    /// </summary>
    static void Box(GameObject go, float size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = trigger;
    }

    static void Main()
    {
        // Must come before any object is built: it empties the scene and puts the host into
        // loading, so everything made until the first Step is awoken together, Awake for all
        // before any Start.
        Host.Reset("Level01");
        AudioClip clip = new AudioClip("sound", 0.5f);

        // The player, facing +z, with its camera, flashlight and light gun.
        GameObject player = Make("Player", Vector3.zero, "Player");
        player.tag = "Player";
        Box(player, 1f, false);
        player.AddComponent<Rigidbody>().isKinematic = true;
        player.AddComponent<FirstPersonController>();
        PlayerInput input = player.AddComponent<PlayerInput>();
        PlayerInteractions interactions = player.AddComponent<PlayerInteractions>();
        player.AddComponent<PlayerStamina>();
        PlayerAudio audio = player.AddComponent<PlayerAudio>();
        // One half-second clip serves every player sound, so each of them reports playing for 0.5
        // s after it starts.
        audio.heavyBreath = audio.gunShot = audio.lightExplosion = audio.gunClick = audio.flashlight = audio.absorbLight = clip;
        // The MainCamera tag together with an enabled Camera is what Camera.main looks for.
        GameObject cam = Make("Main Camera", new Vector3(0, 0.5f, 0), null, player);
        cam.tag = "MainCamera";
        interactions.cam = cam.AddComponent<Camera>();
        input.bulletOrigin = cam.transform;

        GameObject flashlightHolder = Make("Flashlight", new Vector3(0.3f, 0.4f, 0), null, cam);
        PlayerFlashlight flashlight = flashlightHolder.AddComponent<PlayerFlashlight>();
        // The beam's light starts disabled, so the F press below has something to switch on.
        Make("Beam", new Vector3(0.3f, 0.4f, 0.2f), null, flashlightHolder).AddComponent<Light>().enabled = false;
        Make("Cone", new Vector3(0.3f, 0.4f, 2f), null, flashlightHolder).AddComponent<NavMeshObstacle>();

        GameObject gun = Make("LightGun", new Vector3(0.2f, 0.4f, 0.3f), null, cam);
        Make("Muzzle", new Vector3(0, 0.5f, 0.8f), null, gun);
        Box(gun, 0.3f, true);
        PlayerLightGun lightGun = gun.AddComponent<PlayerLightGun>();
        lightGun.bulletSpeed = 10f;

        // Built in the scene like any object, then taken out by MarkPrefab below, so its scripts
        // are never awoken and it serves only as a template for Instantiate.
        GameObject bullet = Make("LightBullet", Vector3.zero, "LightBullet");
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        bullet.AddComponent<Rigidbody>();
        // LightBurst is a separate top-level object, not a child of the bullet, so marking the
        // bullet does not cover it; it is marked on its own. Copies of the bullet keep pointing at
        // this one object, because only references inside the copied hierarchy are redirected to
        // the copy.
        bullet.AddComponent<LightBullet>().pointLight = Make("LightBurst", Vector3.zero);
        lightGun.lightBullet = bullet;
        GameObject absorbed = Make("ExtinguishBullet", Vector3.zero, "ExtinguishBullet");
        SphereCollider absorbedCollider = absorbed.AddComponent<SphereCollider>();
        absorbedCollider.radius = 0.1f;
        absorbedCollider.isTrigger = true;
        absorbed.AddComponent<ExtinguishingBullet>().bulletSpeed = 10;
        lightGun.extinguishBulletPrefab = absorbed;

        GameObject prompt = Make("InteractUI", Vector3.zero);
        prompt.AddComponent<CanvasGroup>();
        prompt.AddComponent<InteractUI>();

        // A light source ahead on the left: its orb, and its charge as its first child.
        GameObject source = Make("LightSource", new Vector3(-1.5f, 0.5f, 1.5f), "LightSourceGenerator");
        Box(source, 4f, true);
        source.AddComponent<Animator>();
        // Made before PowerOrb so that it is the source's child at index 0.
        LightSourceGeneratorLights charge = Make("Charge", source.transform.position, null, source).AddComponent<LightSourceGeneratorLights>();
        LightSourceGenerator lightSource = source.AddComponent<LightSourceGenerator>();
        lightSource.lights = charge;
        lightSource.powerOrb = Make("PowerOrb", new Vector3(-1.5f, 1.2f, 1.5f), null, source);

        // A generator straight ahead.
        GameObject genObject = Make("Generator", new Vector3(0, 0.5f, 8f), "Generator");
        Box(genObject, 2f, true);
        GeneratorGamma generator = genObject.AddComponent<GeneratorGamma>();
        generator.genAudio = clip;
        // One empty array is shared by all three fields.
        generator.dependents = generator.markers = generator.doors = new GameObject[0];

        // The game manager, its waves and the elevator it powers.
        NewElevator elevator = Make("Elevator", new Vector3(0, 0, 20f)).AddComponent<NewElevator>();
        elevator.activeColor = new Material(Color.green);
        GameObject[] indicators = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Four indicators at x 0 to 3, 2 units up, each given a Renderer.
            indicators[i] = Make("Indicator" + (i + 1), new Vector3(i, 2f, 20f), null, elevator.gameObject);
            indicators[i].AddComponent<Renderer>();
        }
        elevator.Light1 = indicators[0];
        elevator.Light2 = indicators[1];
        elevator.Light3 = indicators[2];
        elevator.Light4 = indicators[3];
        GameManager manager = Make("GameManager", Vector3.zero).AddComponent<GameManager>();
        manager.elev = elevator;
        manager.turningBodies = Make("TurningBodies", new Vector3(5, 0, 5)).AddComponent<Animator>();
        manager.LevelOneEnemyContainer = Make("Wave1", Vector3.zero);
        manager.LevelTwoEnemyContainer = Make("Wave2", Vector3.zero);
        manager.LevelThreeEnemyContainer = Make("Wave3", Vector3.zero);
        manager.LevelFourEnemyContainer = Make("Wave4", Vector3.zero);
        Host.MarkPrefab(bullet);
        Host.MarkPrefab(absorbed);
        Host.MarkPrefab(bullet.GetComponent<LightBullet>().pointLight);

        // At the default 0.02 s step, 0.1 s is Round(0.1 / 0.02) = 5 frames; the first of them
        // awakens every script built above, then runs Start.
        Host.Run(0.1f);
        Console.WriteLine("Start: ammo {0}, light source charge {1}, generator charge {2}/{3}, game level {4}, elevator power {5}",
            lightGun.ammo, charge.charge, generator.currentCharge, generator.maxCharge, manager.escalationLevel, elevator.powerLevel);

        // GetKeyDown is true only during the single Step that follows the press, because the host
        // clears key-down state at the end of each frame; the release then ends GetKey.
        Host.Press(KeyCode.F);
        Host.Step();
        Host.Release(KeyCode.F);
        Console.WriteLine("F: flashlight {0}", flashlight.flashlight.enabled ? "on" : "off");

        // Right clicks facing the light source draw its light into the gun.
        for (int i = 0; i < 3; i++)
        {
            Host.Press(KeyCode.Mouse1);
            Host.Step();
            Host.Release(KeyCode.Mouse1);
            // 25 frames between presses.
            Host.Run(0.5f);
            Console.WriteLine("Absorb: ammo {0}, light source charge {1}", lightGun.ammo, charge.charge);
        }

        // Left clicks fire the light into the generator.
        for (int i = 0; i < 3; i++)
        {
            Host.Press(KeyCode.Mouse0);
            Host.Step();
            Host.Release(KeyCode.Mouse0);
            // 50 frames between shots.
            Host.Run(1f);
            Console.WriteLine("Fire: ammo {0}, generator charge {1}/{2}", lightGun.ammo, generator.currentCharge, generator.maxCharge);
        }

        Host.Run(0.5f);
        Console.WriteLine("Generator {0}: game level {1}, elevator power {2}, first wave {3}",
            generator.currentCharge == generator.maxCharge ? "full" : "not full", manager.escalationLevel, elevator.powerLevel,
            manager.LevelOneEnemyContainer.activeSelf ? "awake" : "asleep");
        // 50 is the number of frames in one second at the host's default 0.02 s step; the printed
        // maximum is the seconds figure scaled by that rate.
        Console.WriteLine("Flashlight battery {0:F0} of {1:F0}", flashlight.batteryLife, flashlight.MAX_BATTERY_LIFE_IN_SECS * 50f);
    }
}
