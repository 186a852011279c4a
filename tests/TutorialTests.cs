/*
 * Builds small tutorial scenes from scene helpers and drives them with simulated time to check
 * guide walking, tutorial gates, hint text, canvas switching and arrow cycling. Each test first
 * resets the host, then creates objects and components, then advances frames with Step or seconds
 * with Run before checking state. Guide and Gate build the shared walk-through setup, and Hint
 * repeats one enter-and-leave check for each hint type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>The guide under the tutorial's root, walking to its waypoints.</summary>
    static DingleTurorialWalkThrough Guide(GameObject root, Transform player, params AudioClip[] impatient)
    {
        GameObject guide = Scene.Go("Guide", 0, 0, 1, "JohnDingle", parent: root);
        guide.Box(0.5f, true);
        guide.Add<Rigidbody>(r => r.isKinematic = true);
        guide.Add<NavMeshAgent>(a => a.speed = 2);
        guide.Add<Animator>();
        AudioSource dialogue = guide.Add<AudioSource>(), nag = guide.Add<AudioSource>();
        // The guide component is added last, so the collider, body, agent, animator and both audio
        // sources already exist. The dialogue source is added before the nag source, and J44
        // relies on that order when it reads sources[0] and sources[1].
        return guide.Add<DingleTurorialWalkThrough>(d =>
        {
            // The waypoints lie ahead of the guide's start at z 1, at z 6 and then z 12. J44
            // expects z 12 to be the agent's destination once the first stop is done.
            d.waypoints = new[] { Scene.Go("W0", 0, 0, 6).transform, Scene.Go("W1", 0, 0, 12).transform };
            d.player = player; d.clips = new[] { Scene.Clip("c0"), Scene.Clip("c1") }; d.impatient = impatient.ToList();
            d.dialogue = dialogue; d.impatientSource = nag; d.timeBetweenClips = 1;
        });
    }

    [Fact]
    public void J44_Guide()
    {
        Host.Reset();
        GameObject player = Scene.Go("Player"), root = Scene.Go("Tutorial");
        DingleTurorialWalkThrough d = Guide(root, player.transform, Scene.Clip("i0"), Scene.Clip("i1"));
        Animator anim = d.GetComponent<Animator>();
        AudioSource[] sources = d.GetComponents<AudioSource>();
        // The stop trigger at z 5 lies between the guide at z 1 and the first waypoint at z 6. Its
        // one-second timeout and the line-of-sight target at x 5 drive the later checks.
        GameObject stop = Scene.Go("Stop", 0, 0, 5, parent: root);
        stop.Box(1, true);
        stop.Add<DingleWalkToNextTrigger>(t => { t.johnDingle = d; t.SetTimeoutSecs = 1; t.LineOfSight = Scene.Go("Look", 5, 0, 5).transform; });
        GameObject gun = Scene.Go("LightGun");
        stop.Add<GiveLightUtility>(g => { g.LG = gun; g.waitTime = 0.5f; });
        Host.Step();
        Assert.True(sources[0].isPlaying && sources[0].clip.name == "c0");
        Assert.False(gun.activeSelf);
        Host.Run(1.2f);
        Vector3 held = d.transform.position;
        Assert.True(anim.GetBool("talking") && sources[1].isPlaying);
        // The player is still at the origin, behind the guide, so a guide that waits and faces it
        // looks along negative z.
        Assert.Equal(new Vector3(0, 0, -1), d.transform.forward);
        string first = sources[1].clip.name;
        Host.Run(1f);
        // Two impatient clips were passed in, so after another second the nag source is expected
        // to have moved on to a different one.
        Assert.NotEqual(first, sources[1].clip.name);
        Assert.Equal(held, d.transform.position);
        // Moving the player to z 3 brings it close to the guide, which ends the impatient talking
        // on the next frame.
        player.transform.position = new Vector3(0, 0, 3);
        Host.Step();
        Assert.False(anim.GetBool("talking"));
        Host.Run(0.7f);
        Assert.False(d.GetComponent<NavMeshAgent>().enabled);
        Assert.True(anim.GetBool("talking"));
        // The guide now faces the line-of-sight target at x 5 rather than the player.
        Assert.True(d.transform.forward.x > 0.9f);
        Host.Run(0.5f);
        // The gun appears 0.5 s after the stop's talk starts, which matches waitTime.
        Assert.True(gun.activeSelf);
        Host.Run(0.5f);
        // Unity's overloaded bool conversion is false once the stop object is destroyed. After
        // that the agent resumes and the second clip plays on the dialogue source.
        Assert.False(stop);
        Assert.True(d.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal("c1", sources[0].clip.name);
        Assert.Equal(new Vector3(0, 0, 12), d.GetComponent<NavMeshAgent>().destination);
    }

    /// <summary>
    /// Places one gate at z 50 with a walk-to-next trigger tied to the guide, then adds the
    /// component under test and lets the caller set its fields. The x positions are 10 apart, so
    /// the unit boxes never overlap.
    /// </summary>
    static T Gate<T>(GameObject root, DingleTurorialWalkThrough d, float x, System.Action<T> set) where T : Component
    {
        GameObject g = Scene.Go(typeof(T).Name, x, 0, 50, parent: root);
        g.Box(1, true);
        g.Add<DingleWalkToNextTrigger>(t => t.johnDingle = d);
        return g.Add(set);
    }

    [Fact]
    public void J45_TutorialSteps()
    {
        Host.Reset();
        GameObject root = Scene.Go("Tutorial");
        DingleTurorialWalkThrough d = Guide(root, Scene.Go("Player").transform);
        GeneratorGamma gen = Scene.Go("Gen").Add<GeneratorGamma>(g => { g.static_gen = true; g.dependents = g.markers = g.doors = new GameObject[0]; });
        GameObject doorObject = Scene.Go("Door");
        Animator doorAnim = doorObject.Add<Animator>();
        DoorIntro door = doorObject.Add<DoorIntro>(x => { x.locked = true; x.openAudio = Scene.Clip(); });
        PlayerLightGun gun = Scene.Go("Gun").Add<PlayerLightGun>(g => g.ammo = 6);
        LightSourceGeneratorLights source = Scene.Go("Source").Add<LightSourceGeneratorLights>(s => { s.charge = 0; s.delay = -1; });
        Lever lever = Scene.Go("Lever").Add<Lever>();
        Component[] gates =
        {
            Gate<ChargeGenToContinue>(root, d, 10, c => { c.tutorialGen = gen; c.door = door; }),
            Gate<ExtraTutStep1>(root, d, 20, c => c.LG = gun),
            Gate<FIillUpAmmoToComplete>(root, d, 30, c => c.LG = gun),
            Gate<FIllUpLightSourceTOContinue>(root, d, 40, c => c.LSG = source),
            Gate<PullLeverToContinue>(root, d, 50, c => c.objective = lever),
            Gate<ShootEnemyToContinue>(root, d, 60, c => c.dingle = c.GetComponent<DingleWalkToNextTrigger>()),
        };
        Host.Run(0.1f);
        DingleWalkToNextTrigger[] steps = gates.Select(g => g.GetComponent<DingleWalkToNextTrigger>()).ToArray();
        Assert.DoesNotContain(steps, s => s.completeTutorial);
        // Each value is set above what the matching gate started with: generator charge, gun ammo
        // from 6 to 7, and light source charge from 0 to 1.
        gen.currentCharge = 3;
        gun.ammo = 7;
        source.charge = 1;
        Host.Run(0.1f);
        Assert.True(steps[0].completeTutorial && steps[1].completeTutorial && steps[2].completeTutorial && steps[3].completeTutorial);
        Assert.False(steps[4].completeTutorial);
        Assert.False(door.locked);
        Assert.True(doorAnim.GetBool("Activating"));
        // Finishing the generator step also unlocks the door, starts its animation and removes the
        // gate component from its object.
        Assert.Null(gates[0].GetComponent<ChargeGenToContinue>());
        lever.activated = true;
        Host.Step();
        Assert.True(steps[4].completeTutorial);
        // A plain bullet box at the sixth gate does not complete it, but a freeze zone created at
        // the same point does.
        Scene.Go("Bullet", 60, 0, 50).Box(0.2f);
        Host.Step();
        Assert.False(steps[5].completeTutorial);
        Utils.CreateFreezeZone(new Vector3(60, 0, 50), 1f);
        Host.Run(0.1f);
        Assert.True(steps[5].completeTutorial);
    }

    /// <summary>
    /// T is generic, so `dynamic` is used to reach the canv field that each hint type declares. The
    /// player is moved into the two-unit zone, where the text is expected to be set, and then five
    /// units past it, where the text is expected to be cleared.
    /// </summary>
    static void Hint<T>(float x, GameObject p, Text text) where T : Component
    {
        GameObject zone = Scene.Go(typeof(T).Name, x, 0, 0);
        zone.Box(2, true);
        dynamic hint = zone.Add<T>();
        hint.canv = text.GetComponent<Canvas>();
        Host.Step();
        p.To(x, 0, 0);
        Assert.NotEqual("", text.text);
        p.To(x + 5, 0, 0);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void J46_HintsAndArrows()
    {
        Host.Reset();
        GameObject p = Scene.Go("Player", -10, 0, 0, "Player");
        p.Box();
        GameObject canvas = Scene.Go("Canvas");
        canvas.Add<Canvas>();
        Text text = canvas.Add<Text>();
        PlayerLightGun gun = Scene.Go("Gun").Add<PlayerLightGun>(g => g.ammo = 5);
        // After one frame the first hint is expected to have emptied the gun's ammo, which started
        // at 5.
        Scene.Go("Tut1", 100, 0, 0).Add<TutPt1Text>(t => { t.gun = gun; t.canv = canvas.GetComponent<Canvas>(); }).gameObject.Box(2, true);
        Host.Step();
        Assert.Equal(0, gun.ammo);
        Hint<TutPt2>(10, p, text);
        Hint<TutPt3>(20, p, text);
        Hint<TutPt4>(30, p, text);
        Hint<TutPt5>(40, p, text);
        Hint<TutPt6>(50, p, text);
        p.To(100, 0, 0);
        // The first hint's text only appears once the player enters its zone at x 100.
        Assert.StartsWith("Use LT", text.text);

        UITrigger ui = Scene.Go("Zone", 200, 0, 0).Add<UITrigger>(u => { u.main = Scene.Go("M").Add<CanvasGroup>(); u.secondary = Scene.Go("S").Add<CanvasGroup>(); });
        // Both groups start hidden, so entering the zone must be what raises main to 1.
        ui.main.alpha = ui.secondary.alpha = 0;
        ui.gameObject.Box(2, true);
        Host.Step();
        p.To(200, 0, 0);
        Assert.Equal(1f, ui.main.alpha);
        ui.Switch();
        Assert.True(ui.main.alpha == 0f && ui.secondary.alpha == 1f);
        // Revert restores the groups, and leaving the zone at x 210 hides main again.
        ui.Revert();
        p.To(210, 0, 0);
        Assert.Equal(0f, ui.main.alpha);

        Material on = new Material(Color.white), off = new Material(Color.black);
        GameObject set = Scene.Go("Arrows");
        LeadingArrow[] arrows = new LeadingArrow[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject a = Scene.Go("Arrow" + i, parent: set);
            a.Add<Animator>();
            a.Add<Renderer>();
            arrows[i] = a.Add<LeadingArrow>(x => { x.active = on; x.inactive = off; x.delay = 0.3f; });
        }
        // Each arrow's own delay is 0.3 s, and the set's delay is 0.5 s.
        set.Add<LeadingArrowSet>(s => s.delay = 0.5f);
        Host.Step();
        Host.Step();
        Assert.True(arrows[0].anim.GetBool("Bounce") && arrows[0].rend.material == on);
        Assert.False(arrows[1].anim.GetBool("Bounce"));
        Host.Run(0.3f);
        Assert.Same(off, arrows[0].rend.material);
        // The animation end is signalled by hand here. The second arrow is expected to start
        // bouncing 0.2 s later, and 0.5 s after that the cycle returns to the first arrow.
        arrows[0].AnimationComplete();
        Host.Run(0.2f);
        Assert.True(arrows[1].anim.GetBool("Bounce"));
        Host.Run(0.5f);
        Assert.True(arrows[0].anim.GetBool("Bounce"));
    }
}
