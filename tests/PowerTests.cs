/*
 * Checks the power, light and door gameplay components in a simulated scene. Each fact calls
 * Host.Reset first, builds its objects through the Scene helpers and advances simulated time with
 * Host.Run or Host.Step. It then asserts on the state the components reach. Three static helpers
 * build fixtures used by more than one fact: a marker with a locked door, a trigger zone with two
 * canvas groups, and a GeneratorGamma. The Run durations are picked to land just before or just
 * after the moments the assertions expect a change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class PowerTests
{
    /// <summary>
    /// Assertions compare renderer materials with Assert.Same, so a component must assign these
    /// exact instances for a check to pass. On goes into the active or green slots and Off into the
    /// inactive ones.
    /// </summary>
    static readonly Material On = new Material(Color.white), Off = new Material(Color.black);

    /// <summary>A marker that turns green when activated, and a locked animated door.</summary>
    static GameObject Marker(out Renderer look, out DoorIntro gate)
    {
        GameObject marker = Scene.Go("Marker");
        look = marker.Add<Renderer>();
        Scene.Go("MarkerLight", parent: marker).Add<Light>();
        // The marker's green material is On, so J31 and J38 can detect activation by finding On on
        // the marker's Renderer.
        marker.Add<GreenActivation>(g => g.greenMat = On);
        GameObject door = Scene.Go("Door");
        door.Add<Animator>();
        // The door starts locked, and the facts expect the generator or lever that lists it to
        // unlock it.
        gate = door.Add<DoorIntro>(d => d.locked = true);
        return marker;
    }

    static UITrigger Prompt(float x, out CanvasGroup main, out CanvasGroup second)
    {
        // Both groups start at alpha 0, so a later alpha of 1 shows which one the trigger
        // revealed.
        CanvasGroup m = Scene.Go("Main").Add<CanvasGroup>(g => g.alpha = 0), s = Scene.Go("Second").Add<CanvasGroup>(g => g.alpha = 0);
        main = m;
        second = s;
        GameObject zone = Scene.Go("Zone", x, 0, 0);
        zone.Box(2, true);
        // The zone sits at (x, 0, 0), and the facts move the player to exactly that point to enter
        // it.
        return zone.Add<UITrigger>(u => { u.main = m; u.secondary = s; });
    }

    static GeneratorGamma Full(bool full = true)
    {
        // A charge of 3 when full is true and 0 otherwise. One empty array is shared by
        // dependents, markers and doors, so the generator has no outputs of its own.
        return Scene.Go("Gen").Add<GeneratorGamma>(g => { g.static_gen = true; g.currentCharge = full ? 3 : 0; g.dependents = g.markers = g.doors = new GameObject[0]; });
    }

    [Fact]
    public void J31_Generator()
    {
        Host.Reset();
        // The player starts at x = 50, away from the prompt zone at x = 20 and the generator at
        // the origin.
        GameObject p = Scene.Walker(50, 0);
        GameManager gm = Scene.Manager();
        GameObject dep = Scene.Go("Dep");
        // Both the light and the flicker start disabled, so the assertions can see the generator
        // enable them.
        Light depLight = dep.Add<Light>(l => l.enabled = false);
        FlickeringLight flicker = dep.Add<FlickeringLight>(f => f.enabled = false);
        dep.Add<Activation>();
        GameObject marker = Marker(out Renderer markerLook, out DoorIntro gate);
        GameObject gen = Scene.Go("Generator", 0, 0, 0, layer: "Generator");
        gen.Box(2, true);
        GeneratorGamma g = gen.Add<GeneratorGamma>(x => { x.dependents = new[] { dep }; x.markers = new[] { marker }; x.doors = new[] { gate.gameObject }; x.genAudio = Scene.Clip("hum"); });
        Renderer lamp = Scene.Go("Lamp", parent: gen).Add<Renderer>();
        // chargeRequired is 2, so the lamp should switch to On from the second bullet, one charge
        // before the generator's other outputs.
        lamp.gameObject.Add<GeneratorLightsGamma>(l => { l.chargeRequired = 2; l.active = On; l.inactive = Off; });
        GameObject arrows = Scene.Go("Arrows");
        arrows.SetActive(false);
        gen.Add<activateArrows>(a => a.leadingArrows = arrows);
        Lever lever = Scene.Go("Lever").Add<Lever>(l => l.locked = true);
        gen.Add<ActivateLever>(a => a.l = lever);
        UITrigger ui = Prompt(20, out CanvasGroup main, out CanvasGroup second);
        ui.gameObject.Add<UITriggerGeneratorSpecial>(u => u.gen = g);
        // Worked trace, with one bullet per 0.1 s. At i = 1 the charge is 1 and everything is off.
        // At i = 2 the lamp turns On but the outputs stay locked. At i = 3 every output activates
        // and escalation reaches 1. At i = 4 the charge is held at 3 by Math.Min and escalation
        // stays 1, so a surplus bullet must not escalate again.
        for (int i = 1; i <= 4; i++)
        {
            Scene.Go("Bullet", layer: "LightBullet").Box(0.2f);
            Host.Run(0.1f);
            Assert.Equal(System.Math.Min(i, 3), g.currentCharge);
            Assert.Same(i >= 2 ? On : Off, lamp.material);
            // The OR is true while any of the four outputs is still inactive. So this requires at
            // least one to be inactive below charge 3 and all four to be active from charge 3 on.
            Assert.Equal(i < 3, gate.locked || lever.locked || !arrows.activeSelf || !flicker.enabled);
            Assert.Equal(i >= 3 ? 1 : 0, gm.escalationLevel);
        }
        Assert.True(depLight.enabled);
        Assert.Same(On, markerLook.material);
        // The generator is expected to add its own AudioSource, looping the clip passed as
        // genAudio.
        AudioSource hum = gen.GetComponent<AudioSource>();
        Assert.True(hum.loop && hum.isPlaying && hum.clip.name == "hum");
        // With the generator charged, entering the prompt zone should show the secondary group and
        // leave the main group hidden.
        p.To(20, 0, 0);
        Host.Step();
        Assert.True(ui.switched);
        Assert.Equal(1f, second.alpha);
        Assert.Equal(0f, main.alpha);
    }

    [Fact]
    public void J32_PoweredRooms()
    {
        Host.Reset();
        GameObject p = Scene.Walker(5, 5);
        // The generator starts empty, so for the first 0.5 s none of the three rooms should react.
        GeneratorGamma g = Full(false);
        Image img = Scene.Go("Img").Add<Image>(i => i.color = new Color(1, 1, 1, 0));
        // The hell room sits at x = 100. The player is expected to land at (100, 1, 0), one unit
        // above it.
        Room1_Power r1 = Scene.Go("Room1").Add<Room1_Power>(r => { r.gen = g; r.img = img; r.hellroom = Scene.Go("Hell", 100, 0, 0); });
        // Each print Renderer is the child of its own group object, and Room2 receives the parent
        // groups.
        Renderer[] prints = Enumerable.Range(0, 4).Select(i => Scene.Go("Print", parent: Scene.Go("Group" + i)).Add<Renderer>(r => r.enabled = false)).ToArray();
        Image img2 = Scene.Go("Img2").Add<Image>(i => i.color = new Color(1, 1, 1, 0));
        Scene.Go("Room2").Add<Room2_Power>(r => { r.gen = g; r.img = img2; r.handprint_groups = prints.Select(x => x.transform.parent.gameObject).ToArray(); });
        Renderer map = Scene.Go("Map").Add<Renderer>(r => r.enabled = false);
        Renderer[] eyes = { Scene.Go("Eyes0").Add<Renderer>(r => r.enabled = false), Scene.Go("Eyes1").Add<Renderer>(r => r.enabled = false) };
        Scene.Go("Room3").Add<Room3_Power>(r => { r.gen = g; r.eye_groups = eyes.Select(e => e.gameObject).ToArray(); r.mapEffects = new[] { map.gameObject }; });
        Host.Run(0.5f);
        Assert.Equal(0f, img.color.a);
        Assert.False(map.enabled);
        // Setting the charge directly is enough; one step later all three rooms react.
        g.currentCharge = 3;
        Host.Step();
        Assert.Equal(1f, img.color.a);
        Assert.Equal(new Vector3(100, 1, 0), p.transform.position);
        Assert.True(map.enabled && eyes[0].enabled && !eyes[1].enabled);
        // Checkpoints after the charge, counting the Runs: eyes[1] at 0.5 s and prints[0] at 2.1
        // s. The image has faded back at 3.0 s with the player still in the hell room. prints[1]
        // follows at 3.6 s. At 4.5 s the player is back at (5, 0, 5) and prints[2] shows.
        Host.Run(0.5f);
        Assert.True(eyes[1].enabled);
        Host.Run(1.6f);
        Assert.True(prints[0].enabled && !prints[1].enabled);
        Host.Run(0.9f);
        Assert.Equal(0f, img.color.a);
        Assert.Equal(new Vector3(100, 1, 0), p.transform.position);
        Host.Run(0.6f);
        Assert.True(prints[1].enabled && !prints[2].enabled);
        Host.Run(0.9f);
        Assert.True(img.color.a <= 0f);
        Assert.Equal(new Vector3(5, 0, 5), p.transform.position);
        Assert.True(prints[2].enabled && !prints[3].enabled);
        Host.Run(0.6f);
        Assert.True(prints[3].enabled);
        // Unity's bool conversion of a destroyed object is false, so this expects Room1_Power to
        // have removed itself by about 5.1 s.
        Assert.False(r1);
        Host.Run(0.2f);
        Assert.True(img2.color.a >= 1f);
        Host.Run(3f);
        // Around 8.3 s the first print is expected to have been destroyed, and img2 finishes
        // fading out by 8.6 s.
        Assert.False(prints[0]);
        Host.Run(0.3f);
        Assert.True(img2.color.a <= 0f);
    }

    [Fact]
    public void J32_MainSquareLight()
    {
        Host.Reset();
        GeneratorGamma a = Full(false), b = Full(false), c = Full(false);
        Light light = Scene.Go("Square").Add<Light>();
        light.gameObject.Add<Storage_Main_Square_Light>(s => s.generators = new[] { a, b, c });
        // Two charges change at 2.9 s, and the new colour is visible at 3.1 s. The third charge
        // changes at 3.1 s, yet the colour still holds 0.4 at 6.0 s and only becomes 0.1 at 6.1 s.
        // So the light is expected to update around the 3 s and 6 s marks, not as soon as a charge
        // changes.
        Host.Run(2.9f);
        a.currentCharge = b.currentCharge = 3;
        Host.Run(0.2f);
        Assert.Equal(new Color(1, 0.4f, 0.4f), light.color);
        c.currentCharge = 3;
        Host.Run(2.9f);
        Assert.Equal(0.4f, light.color.g, 3);
        Host.Run(0.1f);
        Assert.Equal(new Color(1, 0.1f, 0.1f), light.color);
    }

    [Fact]
    public void J33_OldGeneratorAndBatteries()
    {
        Host.Reset();
        GameObject holder = Scene.Go("TorchHolder", layer: "Light");
        Torch torch = Scene.Torch(parent: holder);
        // The tags ElectricDoor, LightRig and Battery, together with the Light layer on the
        // holder, mark the objects the Generator switches through its arr list.
        GameObject door = Scene.Go("Door", tag: "ElectricDoor"), rig = Scene.Go("Rig", tag: "LightRig"), cell = Scene.Go("Battery", 30, 0, 0, tag: "Battery");
        Door d = door.Add<Door>(x => x.unlocked = true);
        cell.Box(2, true);
        GameObject[] l = { Scene.Go("L1"), Scene.Go("L2"), Scene.Go("L3"), Scene.Go("B1"), Scene.Go("B2"), Scene.Go("B3") };
        foreach (GameObject x in l) x.SetActive(false);
        BatteryPack pack = cell.Add<BatteryPack>(b => { b.arr = new GameObject[0]; b.L1 = l[3]; b.L2 = l[4]; b.L3 = l[5]; b.batteryLifeInSeconds = 1; });
        GameObject genObject = Scene.Go("Generator");
        BoxCollider slot = genObject.Box(2, true);
        Generator gen = genObject.Add<Generator>(g => { g.arr = new[] { holder, door, rig, cell }; g.L1 = l[0]; g.L2 = l[1]; g.L3 = l[2]; });
        // After one step, every output listed in arr is expected to be disabled, including the
        // door that started unlocked.
        Host.Step();
        Assert.False(torch.lit || d.unlocked || rig.activeSelf);
        // A freeze zone on the battery gives it power 1. With batteryLifeInSeconds = 1 it drains
        // back to 0 after about another second.
        Utils.CreateFreezeZone(new Vector3(30, 0, 0), 1f);
        Host.Run(0.1f);
        Assert.Equal(1, pack.powerLevel);
        Host.Run(1f);
        Assert.Equal(0, pack.powerLevel);
        // Trace for each freeze zone on the generator: power climbs 1 to 5, and the sixth zone
        // jumps to 7. L1 lights from 2 and L2 from 4. At the sixth, the torch lights, the door
        // unlocks, the rig activates, the battery is marked as generator-powered and the slot
        // collider turns off.
        for (int i = 1; i <= 6; i++)
        {
            Utils.CreateFreezeZone(Vector3.zero, 1f);
            Host.Run(0.1f);
            Assert.Equal(i == 6 ? 7 : i, gen.powerLevel);
            Assert.Equal(i >= 2, l[0].activeSelf);
            Assert.Equal(i >= 4, l[1].activeSelf);
            Assert.Equal(i == 6, torch.lit && d.unlocked && rig.activeSelf && pack.generatorPowered && !slot.enabled);
        }
        // No object with a TimedTriggerZone component may remain after the loop.
        Assert.DoesNotContain(Host.Objects, o => o.GetComponent<TimedTriggerZone>());
        // Once generator-powered, the battery is expected to reach 7 within 2 s and show its third
        // light, B3.
        Host.Run(2f);
        Assert.Equal(7, pack.powerLevel);
        Assert.True(l[5].activeSelf);
        gen.powerLevel = 0;
        // HiddenGen is expected to restore the generator to 7 within one step after its power was
        // zeroed.
        genObject.Add<HiddenGen>(h => h.me = gen);
        Host.Step();
        Assert.Equal(7, gen.powerLevel);
    }

    [Fact]
    public void J34_StorageElevator()
    {
        Host.Reset();
        GameObject left = Scene.Go("Left"), right = Scene.Go("Right");
        left.Add<Rigidbody>();
        right.Add<Rigidbody>();
        Elevator lift = Scene.Go("Lift").Add<Elevator>(e => { e.leftDoor = left; e.rightDoor = right; e.barrier = Scene.Go("Barrier"); });
        GameObject[] l = { Scene.Go("L1"), Scene.Go("L2"), Scene.Go("L3"), Scene.Go("L4") };
        StorageElavator se = Scene.Go("Storage").Add<StorageElavator>(s => { s.L1 = l[0]; s.L2 = l[1]; s.L3 = l[2]; s.L4 = l[3]; s.template = lift; });
        GameObject doorObject = Scene.Go("BackDoor");
        Door door = doorObject.Add<Door>(x => x.unlocked = true);
        GameObject sign = Scene.Go("Sign");
        doorObject.Add<BackDoor>(b => { b.elev = se; b.me = door; });
        doorObject.Add<ElDoor>(e => e.l = sign);
        Generator[] gens = new Generator[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject go = Scene.Go("Gen" + i);
            go.Box(1, true);
            // Each generator gets one new object shared by L1, L2 and L3, so its lights do not
            // affect the storage lights being checked.
            Generator g = gens[i] = go.Add<Generator>(x => { x.arr = new GameObject[0]; x.L1 = x.L2 = x.L3 = Scene.Go("GL"); });
            go.Add<GenForElev>(x => { x.elev = se; x.me = g; });
        }
        // Before any generator is powered, the back door is expected to be locked and its sign
        // shown.
        Host.Step();
        Assert.False(door.unlocked);
        Assert.True(sign.activeSelf);
        for (int i = 0; i < 4; i++)
        {
            // Trace: each generator set to 6 lights the next storage light and raises the storage
            // power by one, giving 1, 2 and 3. The fourth gives 5, not 4, and at the same time
            // powers the elevator, opens the lift, unlocks the door and hides the sign.
            gens[i].powerLevel = 6;
            Host.Run(0.1f);
            Assert.True(l[i].activeSelf);
            if (i < 3) Assert.Equal(i + 1, se.powerLevel);
            Assert.Equal(i == 3, se.poweredOn && lift.opening && door.unlocked && !sign.activeSelf);
        }
        Assert.Equal(5, se.powerLevel);
    }

    [Fact]
    public void J35_LightSources()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        LightSourceGenerator src = Scene.Source(0, 0, 3);
        LightSourceGeneratorLights lights = src.lights;
        // With start = 1 and delay = 0.5, the drain is expected at 1.0 s, 1.5 s and 2.0 s. That
        // takes a charge of 3 to 2, then 1, then 0, which is what the checks at 0.95, 1.55 and
        // 2.05 s read.
        lights.start = 1;
        lights.delay = 0.5f;
        Renderer bar = Scene.Go("Bar", parent: src.gameObject).Add<Renderer>();
        // threshold is 1, and at charge 1 the bar shows Off, so the bar is expected to light only
        // above its threshold.
        bar.gameObject.Add<LightSourceGeneratorLight>(b => { b.parent = lights; b.threshold = 1; b.active_mat = On; b.inactive_mat = Off; });
        UITrigger ui = Prompt(20, out CanvasGroup main, out CanvasGroup second);
        ui.gameObject.Add<UITriggerLeftClickSpecial>(u => u.gen = lights);
        Animator anim = src.GetComponent<Animator>();
        p.To(20, 0, 0);
        Host.Run(0.95f);
        Assert.Equal(3, lights.charge);
        Assert.True(ui.switched);
        Host.Run(0.6f);
        Assert.Equal(1, lights.charge);
        Assert.Same(Off, bar.material);
        Host.Run(0.5f);
        // At charge 0 the source is expected to go fully extinguished and set the animator's Down
        // flag. The prompt then reverts to the main group.
        Assert.True(lights.fully_extinguished && anim.GetBool("Down"));
        Assert.False(ui.switched);
        Assert.Equal(1f, main.alpha);
        src.NullifyDown();
        Assert.False(src.powerOrb.activeSelf || anim.GetBool("Down"));
        // After a recharge the charge reads 25, holds through 0.94 s and drops to 24 by 1.14 s, so
        // the drain restarts about a second after recharging.
        src.AddCharge();
        Host.Run(0.04f);
        Assert.True(src.powerOrb.activeSelf && anim.GetBool("Up") && !lights.fully_extinguished);
        Assert.Equal(25, lights.charge);
        Assert.Same(On, bar.material);
        Host.Run(0.9f);
        Assert.Equal(25, lights.charge);
        Host.Run(0.2f);
        Assert.Equal(24, lights.charge);
        src.TakeCharge();
        src.TakeCharge();
        src.TakeCharge();
        Assert.Equal(0, lights.charge);
        // Charge is capped at 100.
        lights.AddCharge(500);
        Assert.Equal(100, lights.charge);
        // With delay negative, the test expects TakeCharge(30) followed by AddCharge(-30) to leave
        // the charge at 100.
        lights.delay = -1;
        lights.TakeCharge(30);
        lights.AddCharge(-30);
        Assert.Equal(100, lights.charge);
    }

    [Fact]
    public void J36_FailingLights()
    {
        Host.Reset();
        // delay = -1 and the charge is set directly throughout, so the assertions depend only on
        // those values and not on a timed drain.
        LightSourceGeneratorLights source = Scene.Go("Source").Add<LightSourceGeneratorLights>(s => { s.charge = 20; s.delay = -1; });
        GameObject[] holders = { Scene.Go("H0"), Scene.Go("H1") };
        Torch[] torches = holders.Select(h => Scene.Torch(parent: h)).ToArray();
        // randMin and randMax are both 1, so the assertions expect the second torch to start
        // flickering one second after the first.
        Scene.Go("Flicker").Add<ChooseRandomChildFlicker>(c => { c.source = source; c.randomList.AddRange(holders); c.allLights.AddRange(holders); c.randMin = c.randMax = 1; });
        Torch tut = Scene.Torch("Tut");
        tut.gameObject.Add<TutTorch>(t => t.me = tut);
        Torch tut2 = Scene.Torch("Tut2");
        tut2.gameObject.Add<TutTorch2>(t => t.me = tut2);
        Host.Step();
        Assert.False(tut2.lit);
        tut.ChangeState(true);
        Host.Step();
        Assert.True(tut.lit);
        Assert.False(torches[0].flickering);
        // At charge 20 no torch flickers, and at 5 the first does. Further down, 0 puts both
        // torches out and 50 relights them.
        source.charge = 5;
        Host.Step();
        Assert.True(torches[0].flickering && !torches[1].flickering);
        Host.Run(1f);
        Assert.True(torches[1].flickering);
        source.charge = 0;
        Host.Run(0.5f);
        Assert.False(torches[0].lit || torches[1].lit);
        source.charge = 50;
        Host.Run(0.5f);
        Assert.True(torches[0].lit && torches[1].lit);
        AudioSource flame = torches[0].flame.GetComponent<AudioSource>();
        // Time.timeScale is global, so it is set back to 1 before the fact ends. The check expects
        // the flame audio to be disabled while the game is paused.
        Time.timeScale = 0;
        Host.Step();
        Assert.False(flame.enabled);
        Time.timeScale = 1;
        Host.Step();
        Assert.True(flame.enabled);
    }

    [Fact]
    public void J37_LightKeepsEnemiesOut()
    {
        Host.Reset();
        GameObject post = Scene.Go("Post");
        Torch torch = Scene.Torch(parent: post);
        // The steady obstacle is a child of the torch's post, and the other obstacle is linked to
        // the torch directly.
        NavMeshObstacle steady = Scene.Go("Steady", parent: post).Add<NavMeshObstacle>(o => o.enabled = false);
        steady.gameObject.Add<NavObstacle_Light>();
        NavMeshObstacle lit = Scene.Go("Lit").Add<NavMeshObstacle>(o => o.enabled = false);
        lit.gameObject.Add<tempNavMeshController>(t => t.torch = torch);
        LightSourceGeneratorLights source = Scene.Go("Source").Add<LightSourceGeneratorLights>(s => s.charge = 15);
        Scene.Go("Flicker").Add<ChooseRandomChildFlicker>(c => { c.source = source; c.randomList.Add(post); c.allLights.Add(post); });
        Host.Step();
        // Both obstacles are expected to be on while the torch is unlit and off once it is lit.
        Assert.True(steady.enabled && lit.enabled);
        torch.ChangeState(true);
        Host.Step();
        Assert.False(steady.enabled || lit.enabled);
        torch.ChangeState(false);
        source.TakeCharge(10);
        Host.Run(0.04f);
        // The assertion runs before each of 20 consecutive steps at charge 5, so a single frame
        // with the steady obstacle on would fail it.
        for (int i = 0; i < 20; i++, Host.Step()) Assert.False(steady.enabled);
        source.AddCharge(20);
        Host.Run(0.04f);
        // Once the charge is raised to 25, the torch is expected lit with both obstacles enabled.
        Assert.True(torch.lit && steady.enabled && lit.enabled);
    }

    [Fact]
    public void J38_Lever()
    {
        Host.Reset();
        Scene.Player(0, 0);
        GameObject prompt = Scene.Go("InteractUI");
        CanvasGroup cg = prompt.Add<CanvasGroup>(g => g.alpha = 0);
        prompt.Add<InteractUI>();
        CanvasGroup needsPower = Scene.Go("NeedsPower").Add<CanvasGroup>(g => g.alpha = 0);
        GameObject marker = Marker(out Renderer look, out DoorIntro gate);
        GameObject spawns = Scene.Go("Spawns");
        ChooseRandomChild fire = spawns.Add<ChooseRandomChild>(c => c.speed = 1);
        GameObject leverObject = Scene.Go("Lever", 0, 0, 0, layer: "InteractibleObject");
        leverObject.Box(2, true);
        Animator anim = leverObject.Add<Animator>();
        Torch[] torches = Enumerable.Range(0, 4).Select(i => Scene.Torch("T" + i)).ToArray();
        LightSourceGeneratorLights source = Scene.Go("Source").Add<LightSourceGeneratorLights>(s => s.charge = 10);
        leverObject.Add<ActivateMazeHandler>(m => { m.lights = torches; m.generators = new[] { source }; m.lightAudio = Scene.Clip("out"); });
        Lever lever = leverObject.Add<Lever>(l => { l.locked = true; l.moveAudio = Scene.Clip("pull"); l.dependents = new[] { marker }; l.doors = new[] { gate.gameObject }; l.spawnPoints = spawns; l.powerupRequired = needsPower; });
        Host.Run(0.1f);
        // While the lever is locked, pressing E must not activate it and should show the
        // needs-power group instead.
        Scene.Click(KeyCode.E);
        Assert.False(lever.activated);
        Assert.Equal(1f, needsPower.alpha);
        lever.locked = false;
        Scene.Click(KeyCode.E);
        Assert.True(lever.activated && anim.GetBool("Activated"));
        Assert.True(Scene.Played("pull"));
        // AnimationEnded is called directly. After it, the marker should show On and the door
        // should unlock, while the spawn chooser is not invoking.
        lever.AnimationEnded();
        Assert.Same(On, look.material);
        Assert.False(gate.locked);
        Assert.False(fire.IsInvoking());
        // 1.05 s after activation, torches 0 and 1 are out and torch 2 is still lit. The clip
        // "out" plays as a one-shot at volume 0.75, which is why the object named "One shot audio"
        // is searched for.
        Host.Run(1.05f);
        Assert.False(torches[0].lit || torches[1].lit);
        Assert.True(torches[2].lit);
        Assert.Equal(0.75f, Host.Objects.First(o => o.name == "One shot audio" && o.GetComponent<AudioSource>().clip.name == "out").GetComponent<AudioSource>().volume);
        Host.Run(1.5f);
        Assert.False(torches[3].lit);
        // The source's charge stays at 10 about 2.5 s after activation and is expected to be
        // refilled to 100 by about 4 s.
        Assert.Equal(10, source.charge);
        Host.Run(1.5f);
        Assert.Equal(100, source.charge);
    }

    [Fact]
    public void J39_DoorsAndKeys()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        GameObject doorObject = Scene.Go("Door", 0, 0, 0);
        doorObject.Box(2, true);
        Door door = doorObject.Add<Door>();
        GameObject key = Scene.Go("Key", 20, 0, 0);
        key.Box(1, true);
        key.Add<Key>(k => k.doorForThisKey = door);
        // While the door is locked, the player touching it must leave it shut at 0 degrees.
        p.To(0, 0, 0);
        Assert.Equal(0f, doorObject.transform.eulerAngles.y);
        p.To(20, 0, 0);
        Assert.True(door.unlocked);
        Host.Step();
        // Collecting the key is expected to unlock the door at once and destroy the key by the
        // next step.
        Assert.False(key);
        p.To(0, 0, 0);
        Assert.Equal(90f, doorObject.transform.eulerAngles.y, 3);
        p.To(50, 0, 0);
        Assert.Equal(0f, doorObject.transform.eulerAngles.y, 3);
        p.To(0, 0, 0);
        // Standing at the door for 12 s lets it close to 0 on its own. Leaving and returning
        // reopens it to 90.
        Host.Run(12f);
        Assert.Equal(0f, doorObject.transform.eulerAngles.y, 3);
        p.To(50, 0, 0);
        p.To(0, 0, 0);
        Assert.Equal(90f, doorObject.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void J40_IntroElevatorAndAnimatedDoors()
    {
        Host.Reset();
        GameObject p = Scene.Player(50, 0);
        // escalationLevel 4 is set before the ride. It is later set to 0 before the player returns
        // to the door, and only then does the door open.
        Scene.Manager().escalationLevel = 4;
        GameObject prompt = Scene.Go("InteractUI");
        CanvasGroup cg = prompt.Add<CanvasGroup>(g => g.alpha = 0);
        prompt.Add<InteractUI>();
        GameObject holder = Scene.Go("Flashlight");
        PlayerFlashlight fl = holder.Add<PlayerFlashlight>();
        Scene.Go("Beam", parent: holder).Add<Light>();
        Scene.Go("Cone", parent: holder).Add<NavMeshObstacle>();
        GameObject car = Scene.Go("Car", 0, 5, 0);
        GameObject doorObject = Scene.Go("CarDoor", 0, 5, 0, parent: car);
        doorObject.Box(3, true);
        Animator anim = doorObject.Add<Animator>();
        DoorIntro door = doorObject.Add<DoorIntro>(d => { d.destination = 2; d.speed = 2; d.multiplier = -1; d.openAudio = Scene.Clip("open"); d.closeAudio = Scene.Clip("close"); d.opened = true; });
        GameObject floor = Scene.Go("Floor", 0, 5, 0, parent: car);
        floor.Box(3, true);
        floor.Add<ElevatorStartCollider>(e => { e.elevator = door; e.flashlight = holder; e.moveAudio = Scene.Clip("move"); });
        Host.Step();
        // Moving a crate onto the floor must not start the elevator: after 1.1 s the door is
        // unlocked, the flashlight has not started and the player is still on the ground.
        Scene.Go("Crate", 50, 0, 0).Box().gameObject.To(0, 5, 0);
        Host.Run(1.1f);
        Assert.False(door.locked || fl.start || p.transform.position.y > 0);
        p.To(0, 5, 0);
        Assert.Equal(0f, cg.alpha);
        Host.Run(1f);
        // One second after the player steps on, the door locks and starts its animation, and the
        // flashlight starts. The prompt stays hidden.
        Assert.True(door.locked && anim.GetBool("Activating") && fl.start);
        Assert.True(Scene.Played("close"));
        door.AnimationEnded();
        Assert.False(door.opened);
        Host.Run(2.6f);
        Assert.True(door.descend);
        Host.Run(0.5f);
        // The car starts at y = 5 and moves at speed 2, so the range 3.8 to 4.2 allows for about a
        // unit of drop. The player's height must equal the floor's, showing the player rides
        // along.
        Assert.InRange(car.transform.position.y, 3.8f, 4.2f);
        Assert.Equal(floor.transform.position.y, p.transform.position.y, 3);
        Host.Run(1.5f);
        Assert.True(door.descended && !door.descend);
        // Moving from 5 toward destination 2, the car is expected to stop between 1.9 and 2 and
        // clear descend.
        Assert.InRange(car.transform.position.y, 1.9f, 2f);
        p.To(50, 0, 0);
        Host.Run(1f);
        GameManager.S.escalationLevel = 0;
        p.To(0, 2, 0);
        Host.Run(1.1f);
        Assert.False(door.locked);
        Assert.True(anim.GetBool("Activating"));
        Assert.True(Scene.Played("open"));
        door.AnimationEnded();
        Assert.True(door.opened && anim.GetBool("Completed"));
        // After Lock, Activate is expected to leave the Activating flag false.
        door.Lock();
        door.Activate();
        Assert.False(anim.GetBool("Activating"));
    }

    [Fact]
    public void J41_Mirrors()
    {
        Host.Reset();
        Scene.Player(100, 100);
        GameObject burst = Scene.Go("Burst");
        Host.MarkPrefab(burst);
        GameObject mirror = Scene.Go("Mirror", 0, 0, 5);
        mirror.transform.rotation = Quaternion.Euler(-90, 0, 0);
        // The mirror's box spans z 4.5 to 5.5. A bullet at z = 3.5 moving at 10 covers 1 unit in
        // 0.1 s and reaches the near face.
        mirror.Box(1);
        mirror.Add<MirrorBounce>();
        GameObject bullet = Scene.Go("LightBullet", 0, 0, 3.5f, layer: "LightBullet");
        bullet.Add<SphereCollider>(c => c.radius = 0.1f);
        bullet.Add<Rigidbody>(r => r.velocity = new Vector3(0, 0, 10));
        bullet.Add<LightBullet>(b => b.pointLight = burst);
        Host.Run(0.1f);
        Host.MarkPrefab(bullet);
        GameObject copy = Host.Objects.Single(o => o.name == "LightBullet(Clone)");
        // The reflection is expected to spawn a clone with the velocity reversed to (0, 0, -10),
        // placed between z 2.5 and 3.5.
        Assert.Equal(new Vector3(0, 0, -10), copy.GetComponent<Rigidbody>().velocity);
        Assert.InRange(copy.transform.position.z, 2.5f, 3.5f);

        GameObject focus = Scene.Go("Focus", 3, 1, 3);
        GameObject glass = Scene.Go("Glass", 20, 0, 0);
        glass.Box(2, true);
        glass.Add<Mirror>(m => m.fPoint = focus);
        Scene.Go("Visitor", 20, 0.5f, 0).Box(0.2f);
        Host.Step();
        // When the visitor enters, the focus point takes the visitor's height of 0.5 and keeps its
        // x and z of 3.
        Assert.Equal(new Vector3(3, 0.5f, 3), focus.transform.position);
        focus.Add<PlayerLightOrigin>(o => o.bulletSpeed = 50);
        GameObject ray = Scene.Go("Ray", 20, 0.5f, 0.9f, "lightBullet");
        ray.Box(0.2f);
        Host.Step();
        // After one step, the ray is expected to be exactly 1 unit closer to the focus than where
        // it started.
        Assert.Equal(Vector3.Distance(new Vector3(20, 0.5f, 0.9f), focus.transform.position) - 1f, Vector3.Distance(ray.transform.position, focus.transform.position), 3);
    }

    [Fact]
    public void J42_MovableBookcase()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        GameObject bookcase = Scene.Go("Bookcase", layer: "MovableObject");
        bookcase.Box(12, true);
        movableObject m = bookcase.Add<movableObject>();
        bookcase.Add<BookcaseTurn>(b => b.template = m);
        Scene.Go("Left", -5, 0, 0).Add<MovableEnvironmentLeftTrig>(t => t.template = m).gameObject.Box(2, true);
        Scene.Go("Right", 5, 0, 0).Add<MovableEnvironmentRightTrig>(t => t.template = m).gameObject.Box(2, true);
        // The player presses E inside the left trigger to turn the bookcase to 90 degrees, then
        // inside the right trigger to turn it back to 0.
        p.To(-5, 0, 0);
        Scene.Click(KeyCode.E);
        Host.Step();
        Assert.Equal(90f, bookcase.transform.eulerAngles.y, 3);
        p.To(5, 0, 0);
        Scene.Click(KeyCode.E);
        Host.Step();
        Assert.Equal(0f, bookcase.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void J43_RandomFire()
    {
        Host.Reset();
        Scene.Player(100, 100);
        GameObject bullet = Scene.Go("Bullet");
        bullet.Add<Rigidbody>();
        Host.MarkPrefab(bullet);
        GameObject set = Scene.Go("Set");
        Scene.Go("Gunner", 3, 0, 0, parent: set).Add<FireRandomly>(f => { f.lightBullet = bullet; f.bulletSpeed = 5; });
        // The set has only one child, so the random choice always picks the gunner. A speed of 1
        // is expected to give one shot per second, starting at 2 s.
        set.Add<ChooseRandomChild>(c => c.speed = 1);
        Host.Run(1.9f);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Bullet(Clone)");
        Host.Run(0.2f);
        GameObject shot = Host.Objects.Single(o => o.name == "Bullet(Clone)");
        // The shot is expected to travel along +z at bulletSpeed 5 and play the "shot" clip. By
        // 3.1 s there should be two clones.
        Assert.Equal(new Vector3(0, 0, 5), shot.GetComponent<Rigidbody>().velocity);
        Assert.True(Scene.Played("shot"));
        Host.Run(1f);
        Assert.Equal(2, Host.Objects.Count(o => o.name == "Bullet(Clone)"));
    }
}
