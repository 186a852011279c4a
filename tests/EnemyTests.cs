/*
 * Drives the enemy, freeze-zone, escalation and scripted-scare scripts through simulated time.
 * Each test calls Host.Reset, builds a small scene with the Scene helpers, and advances it with
 * Host.Step, Host.Run or a walker moved by To, asserting after each stretch. Many checks come in
 * pairs just before and just after an expected change, such as 3.9 s and 4.1 s. Loops that wait on
 * a condition also stop at a Time.time cap, so a script that never reaches the condition cannot
 * hang the run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Reads the integer parameter "EnemyState" from the Animator on the same object; tests compare
    /// it with the expected EnemyState cast to int, so the animation state is checked to follow
    /// currentState.
    /// </summary>
    static int AnimState(Component c) { return c.GetComponent<Animator>().GetInteger("EnemyState"); }

    /// <summary>
    /// Runs one enemy through a full cycle of patrolling, alerted, searching, targeting, searching,
    /// alerted and patrolling again, with the walker parked at z 50 except when it is moved on
    /// purpose.
    /// </summary>
    [Fact]
    public void J22_EnemyBehaviour()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 50);
        EnemyController e = Scene.Enemy(0, 0, new Vector3(10, 0, 0), new Vector3(10, 0, 10));
        NavMeshAgent agent = e.GetComponent<NavMeshAgent>();
        Host.Run(1f);
        // One second toward the waypoint at (10,0,0) leaves x near 2, so the patrol pace is about
        // 2 units per second and the enemy is then near (2,0,0).
        Assert.InRange(e.transform.position.x, 1.9f, 2.1f);
        Assert.Equal(EnemyState.PATROLLING, e.currentState);
        // The wall's centre at z 1.8 lies between the enemy near (2,0,0) and the player put at
        // (2,0,3.5); with the wall there, one step is expected to give ALERTED, not TARGETING.
        GameObject wall = Scene.Go("Wall", 2, 0, 1.8f);
        wall.Box(2);
        p.To(2, 0, 3.5f);
        Host.Step();
        Assert.Equal(EnemyState.ALERTED, e.currentState);
        // An alerted enemy must not move at all over 0.3 s, and by 0.6 s it has gone on to
        // SEARCHING.
        Vector3 held = e.transform.position;
        Host.Run(0.3f);
        Assert.Equal(held, e.transform.position);
        Host.Run(0.3f);
        Assert.Equal(EnemyState.SEARCHING, e.currentState);
        Assert.Equal((int)EnemyState.SEARCHING, AnimState(e));
        // With the wall deactivated the enemy targets within 1.1 s, and its agent speed is 4,
        // twice the pace of about 2 units per second seen while patrolling.
        wall.SetActive(false);
        Host.Run(1.1f);
        Assert.Equal(EnemyState.TARGETING, e.currentState);
        Assert.Equal((int)EnemyState.TARGETING, AnimState(e));
        Assert.Equal(4f, agent.speed);
        // The state is checked right after To with no step in between, so moving the walker is
        // expected to let the scene react at once; 40 units away the enemy drops back to
        // SEARCHING.
        p.To(10, 0, 40);
        Assert.Equal(EnemyState.SEARCHING, e.currentState);
        // After 5 s of searching, both coordinates of the destination differ from the first search
        // point, so a new point has been chosen.
        Vector3 searched = agent.destination;
        Host.Run(5f);
        Assert.True(agent.destination.x != searched.x && agent.destination.z != searched.z);
        // 10.1 s after losing the player (5 s plus 5.1 s) the enemy is ALERTED again, and 3.1 s
        // later PATROLLING, each with the matching animator value.
        Host.Run(5.1f);
        Assert.Equal(EnemyState.ALERTED, e.currentState);
        Assert.Equal((int)EnemyState.ALERTED, AnimState(e));
        Host.Run(3.1f);
        Assert.Equal(EnemyState.PATROLLING, e.currentState);
        Assert.Equal((int)EnemyState.PATROLLING, AnimState(e));
        while (agent.destination.z == 0f && Time.time < 60f) Host.Step();
        // The loop above waits for the destination to leave z 0, capped at 60 s of game time; the
        // enemy must then be within 1.1 units of the first waypoint and heading for the second,
        // (10,0,10), so patrolling resumes in waypoint order.
        Assert.Equal(new Vector3(10, 0, 10), agent.destination);
        Assert.True(Vector3.Distance(e.transform.position, new Vector3(10, 0, 0)) < 1.1f);
    }

    /// <summary>
    /// Checks both ways an enemy can be frozen, by a sphere from Utils.CreateFreezeZone and by a
    /// trigger holding FreezingEnemy, and that it recovers when the zone expires or the light
    /// object is destroyed, even after another frozen enemy inside was destroyed first.
    /// </summary>
    [Fact]
    public void J23_Freezing()
    {
        Host.Reset();
        Scene.Walker(0, 50);
        // e walks from the origin toward (0,0,-10) and doomed stands at (2,0,0); both are 1 unit
        // from the zone centre at (1,0,0), inside its radius of 3.
        EnemyController e = Scene.Enemy(0, 0, new Vector3(0, 0, -10)), doomed = Scene.Enemy(2, 0, Vector3.zero);
        AudioSource voice = e.GetComponent<AudioSource>();
        Host.Step();
        GameObject zone = Utils.CreateFreezeZone(new Vector3(1, 0, 0), 3f, 1f, true);
        // Within 0.1 s a frozen enemy has its NavMeshAgent off, its Rigidbody kinematic, its left
        // eye hidden and its voice silent.
        Host.Run(0.1f);
        Assert.False(e.GetComponent<NavMeshAgent>().enabled);
        Assert.True(e.GetComponent<Rigidbody>().isKinematic);
        Assert.False(e.GetComponent<EnemyAesthetics>().leftEye.activeSelf);
        Assert.False(voice.isPlaying);
        Vector3 held = e.transform.position;
        Host.Run(0.5f);
        Assert.Equal(held, e.transform.position);
        // With true as the last argument the radius is still 3 after 0.6 s, unlike the zone in
        // FreezeZoneShrinksUnlessBurst, which is made without it and halves within a second.
        Assert.Equal(3f, zone.GetComponent<SphereCollider>().radius);
        // Destroying a frozen enemy while the zone still covers it must not stop the zone from
        // releasing e: 1.1 s after creation the zone is gone and e has its agent, voice and
        // BoxCollider back.
        Object.Destroy(doomed.gameObject);
        Host.Run(0.5f);
        Assert.False(zone);
        Assert.True(e.GetComponent<NavMeshAgent>().enabled && voice.isPlaying && e.GetComponent<BoxCollider>().enabled);
        Host.Run(0.5f);
        // Half a second of walking again moves e more than 0.5 units toward z -10.
        Assert.True(e.transform.position.z < held.z - 0.5f);

        // The Light trigger at (0,0,-5) lies on e's path, and a second enemy is placed at its
        // centre.
        GameObject light = Scene.Go("Light", 0, 0, -5);
        light.Box(2, true);
        light.Add<FreezingEnemy>();
        doomed = Scene.Enemy(0, -5, Vector3.zero);
        while (e.GetComponent<NavMeshAgent>().enabled && Time.time < 20f) Host.Step();
        // The loop above steps until e's agent is switched off, capped at 20 s; for the next 100
        // steps e must stay exactly in place with its eye hidden and voice silent, so the freeze
        // lasts while e stays in the trigger.
        held = e.transform.position;
        for (int i = 0; i < 100; i++, Host.Step())
            Assert.True(e.transform.position == held && !e.GetComponent<EnemyAesthetics>().leftEye.activeSelf && !voice.isPlaying);
        // The enemy inside is destroyed first, then the light; destroying the light, with e still
        // standing where it was, must be enough for e to walk, speak and show its right eye again
        // after one step.
        Object.Destroy(doomed.gameObject);
        Host.Step();
        Object.Destroy(light);
        Host.Step();
        Assert.True(e.GetComponent<NavMeshAgent>().enabled && voice.isPlaying && e.GetComponent<EnemyAesthetics>().rightEye.activeSelf);
    }

    /// <summary>
    /// Without the last argument the zone shrinks: made with radius 4 and 2 as its second argument,
    /// it is near radius 2 after one second, and it is put on the LightBulletExplosion layer.
    /// </summary>
    [Fact]
    public void FreezeZoneShrinksUnlessBurst()
    {
        Host.Reset();
        GameObject zone = Utils.CreateFreezeZone(Vector3.zero, 4f, 2f);
        Host.Run(1f);
        Assert.InRange(zone.GetComponent<SphereCollider>().radius, 1.9f, 2.1f);
        Assert.Equal(LayerMask.NameToLayer("LightBulletExplosion"), zone.layer);
    }

    /// <summary>
    /// Builds the elevator with a locked door, eight lamps (0 to 3 on NewElevator, 4 to 7 on
    /// TopProgressReport), four enemy wave containers and a GameManager, then raises the level four
    /// times through UpdateGameLevel.
    /// </summary>
    [Fact]
    public void J24_Escalation()
    {
        Host.Reset();
        Material on = new Material(Color.red);
        GameObject lift = Scene.Go("Elevator");
        lift.Add<Animator>();
        DoorIntro door = lift.Add<DoorIntro>(d => d.locked = true);
        Renderer[] lamps = new Renderer[8];
        for (int i = 0; i < 8; i++) lamps[i] = Scene.Go("Lamp" + i).Add<Renderer>();
        NewElevator elev = lift.Add<NewElevator>(n => { n.Light1 = lamps[0].gameObject; n.Light2 = lamps[1].gameObject; n.Light3 = lamps[2].gameObject; n.Light4 = lamps[3].gameObject; n.activeColor = on; });
        Scene.Go("Top").Add<TopProgressReport>(t => { t.L1 = lamps[4].gameObject; t.L2 = lamps[5].gameObject; t.L3 = lamps[6].gameObject; t.L4 = lamps[7].gameObject; t.elev = elev; t.active = on; });
        GameObject[] waves = { Scene.Go("W1"), Scene.Go("W2"), Scene.Go("W3"), Scene.Go("W4") };
        Animator bodies = Scene.Go("Bodies").Add<Animator>();
        GameManager gm = Scene.Go("GM").Add<GameManager>(g =>
        {
            g.elev = elev; g.turningBodies = bodies;
            g.LevelOneEnemyContainer = waves[0]; g.LevelTwoEnemyContainer = waves[1]; g.LevelThreeEnemyContainer = waves[2]; g.LevelFourEnemyContainer = waves[3];
        });
        Host.Step();
        Assert.DoesNotContain(waves, w => w.activeSelf);
        // Each level n must set escalationLevel and the elevator's powerLevel to n, activate wave
        // n, give lamps n-1 and n+3 the shared material and leave the next elevator lamp unlit;
        // for n = 2 that means waves[1], lamps[1] and lamps[5] lit and lamps[2] not. The door
        // unlocks only at level 4.
        for (int level = 1; level <= 4; level++)
        {
            gm.UpdateGameLevel();
            Host.Step();
            Assert.Equal(level, gm.escalationLevel);
            Assert.Equal(level, elev.powerLevel);
            Assert.True(waves[level - 1].activeSelf);
            Assert.Same(on, lamps[level - 1].material);
            Assert.Same(on, lamps[level + 3].material);
            Assert.Equal(level == 4, !door.locked);
            if (level < 4) Assert.NotSame(on, lamps[level].material);
        }
        // After level 4 the bodies animator has startTurn set, and a fifth call still counts up to
        // 5 rather than stopping at 4.
        Assert.True(bodies.GetBool("startTurn"));
        gm.UpdateGameLevel();
        Assert.Equal(5, gm.escalationLevel);
    }

    /// <summary>
    /// A dormant enemy, with every Behaviour disabled, no Enemy tag and all constraints frozen,
    /// must stay put until a generator reaches power level 6; then EnemySpawner must clone an
    /// EndGameEnemy object that chases the player.
    /// </summary>
    [Fact]
    public void J24_DormantEnemiesSpawnersAndTheLastChase()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 30);
        EnemyController e = Scene.Enemy(0, 0, new Vector3(0, 0, -10));
        foreach (Behaviour b in e.GetComponents<Behaviour>()) b.enabled = false;
        e.tag = "Untagged";
        e.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        e.gameObject.Add<EnemyActivation>();
        GameObject gen = Scene.Go("Generator", 20, 0, 0);
        gen.Box(1, true);
        // The generator at (20,0,0) gets an empty arr and one shared object for all three lights,
        // and its GeneratorActivation points at the enemy's EnemyActivation.
        Generator g = gen.Add<Generator>(x => { x.arr = new GameObject[0]; x.L1 = x.L2 = x.L3 = Scene.Go("L"); });
        gen.Add<GeneratorActivation>(a => a.ea = e.GetComponent<EnemyActivation>());
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, e.transform.position);
        // Power level 6 must wake the enemy within a second: tag Enemy, controller, agent and
        // animator enabled, constraints cleared, and more than a unit walked toward z -10.
        g.powerLevel = 6;
        Host.Run(1f);
        Assert.Equal("Enemy", e.tag);
        Assert.True(e.enabled && e.GetComponent<NavMeshAgent>().enabled && e.GetComponent<Animator>().enabled);
        Assert.Equal(RigidbodyConstraints.None, e.GetComponent<Rigidbody>().constraints);
        Assert.True(e.transform.position.z < -1f);
        // A woken enemy can still be frozen by a zone made on its position.
        Utils.CreateFreezeZone(e.transform.position, 3f, 1f, true);
        Host.Run(0.1f);
        Vector3 held = e.transform.position;
        Host.Run(0.5f);
        Assert.True(held == e.transform.position && !e.GetComponent<NavMeshAgent>().enabled);

        GameObject kind = Scene.Go("Ghoul");
        kind.Add<NavMeshAgent>();
        kind.Add<Animator>();
        kind.Add<EndGameEnemy>(x => x.player = p);
        // Ghoul is marked as a prefab and given to a spawner whose only spawn point is (5,0,5);
        // its copies are then found by the name "Ghoul(Clone)".
        Host.MarkPrefab(kind);
        Scene.Go("Spawner").Add<EnemySpawner>(s => { s.initialTimer = 1; s.spawnLocations = new[] { Scene.Go("S", 5, 0, 5).transform }; s.enemyTypes = new[] { kind }; });
        // With initialTimer 1 exactly one clone exists at 1.1 s, and a second later there are two,
        // so spawning repeats.
        Host.Run(1.1f);
        GameObject spawned = Host.Objects.Single(o => o.name == "Ghoul(Clone)");
        Host.Run(1f);
        Assert.Equal(2, Host.Objects.Count(o => o.name == "Ghoul(Clone)"));
        // The first clone is targeting, heads for the walker at (0,0,30) and has moved past z 5.5
        // from its spawn point at z 5.
        Assert.Equal((int)EnemyState.TARGETING, spawned.GetComponent<Animator>().GetInteger("EnemyState"));
        Assert.Equal(p.transform.position, spawned.GetComponent<NavMeshAgent>().destination);
        Assert.True(spawned.transform.position.z > 5.5f);
    }

    /// <summary>
    /// Chains four trigger events so that each needs the previous one: Event1 at x 0, then Event3
    /// at 10, Event2 at 20 and Event4 at 30, each with a 2-unit trigger box.
    /// </summary>
    [Fact]
    public void J25_ScriptedEvents()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 50);
        GameObject[] enemies = { Scene.Go("E1"), Scene.Go("E2"), Scene.Go("E3"), Scene.Go("E4") };
        foreach (GameObject e in enemies) e.SetActive(false);
        Event1 e1 = Scene.Go("Event1", 0, 0, 0).Add<Event1>(e => { e.enem1 = enemies[0]; e.enem2 = enemies[1]; e.enem3 = enemies[2]; e.enem4 = enemies[3]; });
        Event3 e3 = Scene.Go("Event3", 10, 0, 0).Add<Event3>(e => e.prior = e1);
        Canvas canvas = Scene.Go("Canvas").Add<Canvas>();
        Text text = canvas.gameObject.Add<Text>();
        Event2 e2 = Scene.Go("Event2", 20, 0, 0).Add<Event2>(e => { e.prior = e3; e.canv = canvas; });
        Door door = Scene.Go("Door").Add<Door>();
        Event4 e4 = Scene.Go("Event4", 30, 0, 0).Add<Event4>(e => { e.prior = e2; e.dr = door; });
        foreach (Component c in new Component[] { e1, e2, e3, e4 }) c.gameObject.Box(2, true);
        // Walking the boxes in reverse order, from 30 down to 10, must fire nothing: no event
        // complete, door locked, text empty.
        p.To(30, 0, 0);
        p.To(20, 0, 0);
        p.To(10, 0, 0);
        Assert.False(e4.complete || e2.complete || e3.complete || door.unlocked);
        Assert.Equal("", text.text);
        // In chain order the events fire: Event1 activates all four enemies, Event3 completes,
        // Event2 writes "Hide!" and clears it when the walker moves on to x 25, and Event4 unlocks
        // the door.
        p.To(0, 0, 0);
        Assert.True(enemies.All(e => e.activeSelf) && e1.complete);
        p.To(10, 0, 0);
        Assert.True(e3.complete);
        p.To(20, 0, 0);
        Assert.Equal("Hide!", text.text);
        p.To(25, 0, 0);
        Assert.Equal("", text.text);
        p.To(30, 0, 0);
        Assert.True(door.unlocked);
    }

    /// <summary>
    /// Builds a walker with PlayerState and a child Camera tagged MainCamera at the same spot, for
    /// scripts that need both the player and the main camera.
    /// </summary>
    static void Viewer(float x, float z)
    {
        GameObject p = Scene.Walker(x, z);
        p.Add<PlayerState>();
        Scene.Go("Camera", x, 0, z, "MainCamera", parent: p).Add<Camera>();
    }

    /// <summary>
    /// A ghost at the origin sobs while the player is 20 units away, then reacts about 3 s after
    /// the player comes within 3 units: face light, breaking bones, laugh, a quarter turn and
    /// finally its removal.
    /// </summary>
    [Fact]
    public void J26_BrokenNeckGhost()
    {
        Host.Reset();
        Viewer(0, -20);
        GameObject ghost = Scene.Go("Ghost", 0, 0, 0);
        ghost.Add<Renderer>();
        AudioSource bones = ghost.Add<AudioSource>(a => a.clip = Scene.Clip()), sob = ghost.Add<AudioSource>(a => a.clip = Scene.Clip()), laugh = ghost.Add<AudioSource>(a => a.clip = Scene.Clip());
        Light face = Scene.Go("Face").Add<Light>(l => l.enabled = false);
        GameObject overhead = Scene.Go("Overhead");
        ghost.Add<BrokenNeckEnemy>(b => { b.faceLight = face; b.overheadLight = overhead; b.audio_brokenbones = bones; b.audio_sobbing = sob; b.audio_laugh = laugh; });
        sob.Play();
        // With the player far off, 3.5 s of play must leave the sobbing volume between 0.16 and
        // 0.17 and the face light still off.
        Host.Run(3.5f);
        Assert.InRange(sob.volume, 0.16f, 0.17f);
        Assert.False(face.enabled);
        PlayerInput.S.transform.position = new Vector3(0, 0, -3);
        // 2.9 s after the player closes to 3 units the face is still dark; by 3.1 s it is lit, the
        // bones sound plays and the sobbing has stopped.
        Host.Run(2.9f);
        Assert.False(face.enabled);
        Host.Run(0.2f);
        Assert.True(face.enabled && bones.isPlaying && !sob.isPlaying);
        // Half a second later the laugh plays and the ghost faces yaw 90; 0.6 s after that the
        // ghost is destroyed, the face light is off again and the overhead object is active.
        Host.Run(0.5f);
        Assert.True(laugh.isPlaying);
        Assert.InRange(ghost.transform.eulerAngles.y, 89f, 91f);
        Host.Run(0.6f);
        Assert.False(ghost);
        Assert.True(!face.enabled && overhead.activeSelf);
    }

    /// <summary>
    /// The figure at the origin, the guide at (0,0,4) and the walker at (0,0,5) lie on one line
    /// along z, and the wall placed later at (0,0,2) stands on it.
    /// </summary>
    [Fact]
    public void J27_DisappearingFigure()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 5);
        GameObject guide = Scene.Go("Guide", 0, 0, 4);
        Light l = Scene.Go("Light").Add<Light>();
        GameObject sitting = Scene.Go("Sitting"), scare = Scene.Go("Scare");
        scare.SetActive(false);
        GameObject figure = Scene.Go("Figure");
        figure.Add<DisappearingEnemy>(d => { d.l = l; d.sitting = sitting; d.jumpScare = scare; d.rayGuide = guide; });
        Host.Run(2f);
        GameObject wall = Scene.Go("Wall", 0, 0, 2);
        wall.Box();
        // While the wall stands, 3 s pass and the figure stays seated.
        Host.Run(3f);
        Assert.True(sitting.activeSelf);
        // Counted from removing the wall, the figure is still seated at 3.9 s and gone at 4.1 s; 2
        // s later the light is on and the scare shown, and 0.3 s after that both the figure and
        // the scare are destroyed.
        Object.Destroy(wall);
        Host.Run(3.9f);
        Assert.True(sitting.activeSelf);
        Host.Run(0.2f);
        Assert.False(sitting.activeSelf);
        Host.Run(2f);
        Assert.True(l.enabled && scare.activeSelf);
        Host.Run(0.3f);
        Assert.False(figure);
        Assert.False(scare);
    }

    /// <summary>
    /// Six lights stand in a row at x 0, 2, up to 10, at height 3, and the ghost starts under the
    /// first; entering the encounter box hides the ghost and darkens that light, then the ghost
    /// reappears further along the row.
    /// </summary>
    [Fact]
    public void J28_GhostInTheLights()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 50);
        Light[] lights = Enumerable.Range(0, 6).Select(i => Scene.Go("L" + i, i * 2, 3, 0).Add<Light>()).ToArray();
        GameObject ghost = Scene.Go("Ghost", 0, 1, 0), backstop = Scene.Go("Backstop");
        backstop.SetActive(false);
        GameObject encounter = Scene.Go("Encounter", 0, 0, 0);
        encounter.Box(2, true);
        encounter.Add<Ghost1_Encounter>(g => { g.lights = lights; g.ghost = ghost; g.backstop = backstop; });
        // With the walker 50 units away, a second of play changes nothing.
        Host.Run(1f);
        Assert.True(ghost.activeSelf && lights[0].enabled && !backstop.activeSelf);
        p.To(0, 0, 0);
        Assert.True(backstop.activeSelf);
        Assert.False(ghost.activeSelf || lights[0].enabled);
        // 0.41 s after entry the ghost is back at x 2, under lights[1], with lights[3] on; 1.6 s
        // later it is at x 4, and after a further 1.5 s at x 10, under lights[5], with the
        // encounter destroyed.
        Host.Run(0.41f);
        Assert.True(ghost.activeSelf && lights[3].enabled);
        Assert.Equal(new Vector3(2, 1, 0), ghost.transform.position);
        Host.Run(1.6f);
        Assert.Equal(new Vector3(4, 1, 0), ghost.transform.position);
        Assert.True(encounter);
        Host.Run(1.5f);
        Assert.False(encounter);
        Assert.Equal(new Vector3(10, 1, 0), ghost.transform.position);
    }

    /// <summary>
    /// The mirror ghost keeps playerDist to the side of the player while in the zone, hides its
    /// body when the player looks 30 degrees away from it, and removes itself and the zone when
    /// faced directly.
    /// </summary>
    [Fact]
    public void J29_MirrorGhost()
    {
        Host.Reset();
        GameObject p = Scene.Walker(0, 0);
        GameObject zone = Scene.Go("Zone", 0, 0, 0);
        zone.Box(4, true);
        GameObject ghost = Scene.Go("Ghost", 0, 0, 3);
        Renderer body = Scene.Go("Body", parent: ghost).Add<Renderer>();
        MirrorEnemyZone mez = zone.Add<MirrorEnemyZone>(z => { z.ghost = ghost; z.player = p; z.playerDist = 1; });
        ghost.Add<MirrorEnemy>(m => { m.player = p; m.mez = mez; });
        // Yaw 90 turns forward to +x and right to -z, so (0,0,-1) is one unit, playerDist, on the
        // player's right; moving the player to (1,0,0) takes the ghost to (1,0,-1).
        p.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Run(0.1f);
        Assert.Equal(new Vector3(0, 0, -1), ghost.transform.position);
        Assert.True(body.enabled);
        p.To(1, 0, 0);
        Assert.Equal(new Vector3(1, 0, -1), ghost.transform.position);
        // At yaw 120 forward is about (0.87,0,-0.5), 30 degrees off the direction (0,0,-1) to the
        // ghost, and the body must be hidden; at yaw 180 forward points straight at the ghost, and
        // both it and the zone are destroyed.
        p.transform.rotation = Quaternion.Euler(0, 120, 0);
        Host.Step();
        Assert.False(body.enabled);
        p.transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Step();
        Assert.False(ghost);
        Assert.False(mez);
    }

    /// <summary>
    /// Covers FlickeringLight, Lightbulb_Activation, LightBlink and Activation on one lamp and two
    /// blinking lights, then TriggerDisappear removing a whole room.
    /// </summary>
    [Fact]
    public void J30_LightsThatScare()
    {
        Host.Reset();
        Material on = new Material(Color.white), off = new Material(Color.black);
        GameObject lamp = Scene.Go("Lamp");
        Renderer sphere = lamp.Add<Renderer>();
        GameObject bulb = Scene.Go("Bulb", parent: lamp);
        Light light = bulb.Add<Light>();
        // With min and max flicker speed both 1, the light is expected on at 0.5 s, off at 1.5 s
        // and on again at 2.5 s, with the lamp's sphere and the separate mesh switching material
        // along with it.
        FlickeringLight flicker = bulb.Add<FlickeringLight>(f => { f.active = on; f.inactive = off; f.minFlickerSpeed = 1; f.maxFlickerSpeed = 1; });
        Activation act = bulb.Add<Activation>();
        Renderer mesh = Scene.Go("Mesh").Add<Renderer>();
        mesh.gameObject.Add<Lightbulb_Activation>(b => { b.l = light; b.lightOn = on; b.lightOff = off; });
        Light[] blinking = { Scene.Go("B1").Add<Light>(), Scene.Go("B2").Add<Light>() };
        // With three blinks, a 1 s delay and 0.5 s blinks, blinking[0] is off at 1.5 s; by 4.5 s
        // blinking[1] is off and nothing is left invoking.
        LightBlink blink = Scene.Go("Blink").Add<LightBlink>(b => { b.lights = blinking; b.blinkAmount = 3; b.delayMin = b.delayMax = 1; b.blinkMin = b.blinkMax = 0.5f; });
        Host.Run(0.5f);
        Assert.True(light.enabled);
        Assert.Same(on, sphere.material);
        Host.Run(1f);
        Assert.False(light.enabled);
        Assert.Same(off, sphere.material);
        Assert.Same(off, mesh.material);
        Assert.False(blinking[0].enabled);
        Host.Run(1f);
        Assert.True(light.enabled);
        Assert.Same(on, mesh.material);
        Host.Run(2f);
        Assert.False(blinking[1].enabled);
        Assert.False(blink.IsInvoking());
        // Activate takes a mode name: Off turns light and flicker off, On lights it with flicker
        // off, and Flickering turns both on; each result is checked at once, with no step.
        act.Activate("Off");
        Assert.False(light.enabled || flicker.enabled);
        act.Activate("On");
        Assert.True(light.enabled && !flicker.enabled);
        act.Activate("Flickering");
        Assert.True(light.enabled && flicker.enabled);

        // The trigger sits two levels below Room, under Part; walking into it must destroy Room
        // itself.
        GameObject p = Scene.Walker(20, 20);
        GameObject room = Scene.Go("Room");
        GameObject trigger = Scene.Go("Trigger", 0, 0, 0, parent: Scene.Go("Part", parent: room));
        trigger.Box(2, true);
        trigger.Add<TriggerDisappear>();
        p.To(0, 0, 0);
        Assert.False(room);
    }
}
