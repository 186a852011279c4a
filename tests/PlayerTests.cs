/*
 * Drives the player built by Scene.Player with simulated input, axes through Host.SetAxis, held
 * keys through Host.Press and Release, taps through Scene.Click and buttons through
 * Host.PressButton. The tests check movement and stamina, the light gun's shots and absorbing, the
 * flashlight, the use key, looking at objects, the death sequence, objectives and PlayerState
 * limits. Each test starts from Host.Reset, and spawned copies are found in Host.Objects by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// With Vertical held at 1, a second of walking sets a baseline; a second with LeftShift held
    /// must cover more than that, and stamina is then near 4.
    /// </summary>
    [Fact]
    public void J12_WalkingRunningStamina()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        Host.SetAxis("Vertical", 1);
        Host.Run(1f);
        float walked = p.transform.position.z;
        Host.Press(KeyCode.LeftShift);
        Host.Run(1f);
        Assert.True(p.transform.position.z - walked > walked);
        Assert.InRange(FirstPersonController.S.stamina, 3.9f, 4.1f);
        // 4.5 s more of running must leave the player catching breath with a one-shot audio object
        // spawned; the loop below waits for recovery, capped at 20 s, and two more seconds with
        // shift still held must bring stamina near 3.
        Host.Run(4.5f);
        Assert.True(PlayerStamina.S.isCatchingBreath);
        Assert.Contains(Host.Objects, o => o.name == "One shot audio");
        while (PlayerStamina.S.isCatchingBreath && Time.time < 20f) Host.Step();
        Host.Run(2f);
        Assert.InRange(FirstPersonController.S.stamina, 2.9f, 3.1f);
        Host.Release(KeyCode.LeftShift);
    }

    /// <summary>
    /// Follows two shots and a dry click: a bullet into a wall that bursts and freezes only the
    /// nearer enemy, a bullet into a light source that charges it without bursting, and a click
    /// with no ammo left.
    /// </summary>
    [Fact]
    public void J13_LightGunFires()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        PlayerLightGun gun = Scene.Gun(p, 2);
        Material empty = new Material(Color.black), full = new Material(Color.white);
        GameObject body = Scene.Go("GunBody", parent: gun.gameObject);
        Renderer bodyRenderer = body.Add<Renderer>();
        body.Add<PlayerGunFX>(f => { f.noAmmo = empty; f.FullAmmo = full; });
        Renderer node = Scene.Go("Node").Add<Renderer>();
        node.gameObject.Add<PlayerLightGunNode>(n => { n.ammoSetting = 2; n.active = full; n.inactive = empty; });
        Scene.Go("Wall", 0, 0.5f, 6).Box();
        // near stands at (0,0,8), 2 units past the wall at z 6; far stands at (-20,0,6), about 20
        // units off to the side; the source is at (30,0,6) with charge 50.
        EnemyController near = Scene.Enemy(0, 8, new Vector3(0, 0, 30)), far = Scene.Enemy(-20, 6, new Vector3(-20, 0, 30));
        LightSourceGenerator source = Scene.Source(30, 6, 50, 1f);
        source.gameObject.Box();
        // With ammo 2 equal to ammoSetting 2 the node shows the full material; firing drops ammo
        // to 1 and the node turns empty.
        Host.Step();
        Assert.Same(full, node.material);
        Scene.Click(KeyCode.Mouse0);
        Assert.Equal(1, gun.ammo);
        Assert.True(Scene.Played("shot"));
        GameObject shot = Host.Objects.Single(o => o.name == "LightBullet(Clone)");
        Assert.Equal(new Vector3(0, 0.5f, 1f), shot.transform.position); // the muzzle, then a physics step
        Assert.Equal(new Vector3(0, 0, 10), shot.GetComponent<Rigidbody>().velocity);
        Assert.Same(empty, node.material);
        // At 10 units per second from z 1 the bullet reaches the wall at z 6 in about half a
        // second, so by 0.6 s it is gone and a LightBurst clone exists.
        Host.Run(0.6f);
        Assert.False(shot);
        GameObject burst = Host.Objects.Single(o => o.name == "LightBurst(Clone)");
        Assert.True(Scene.Played("burst"));
        Vector3 nearAt = near.transform.position, farAt = far.transform.position;
        // 0.45 s into the burst its intensity is at least 5, near has not moved and far keeps
        // walking; 2 s later the burst is gone.
        Host.Run(0.45f);
        Assert.True(burst.GetComponent<Light>().intensity >= 5f);
        Assert.True(near.transform.position == nearAt && far.transform.position != farAt);
        Host.Run(2f);
        Assert.False(burst);

        // Fired from (30,0,0) at the source, the bullet adds 25 charge, taking it from 50 to 75,
        // and makes no burst; with the last ammo spent the gun body turns black, the empty
        // material's colour.
        p.transform.position = new Vector3(30, 0, 0);
        Scene.Click(KeyCode.Mouse0);
        Host.Run(0.6f);
        Assert.Equal(75, source.lights.charge);
        Assert.DoesNotContain(Host.Objects, o => o.name == "LightBurst(Clone)");
        Assert.Equal(Color.black, bodyRenderer.material.color);

        // With ammo 0 the trigger only plays click and spawns no bullet.
        Scene.Click(KeyCode.Mouse0);
        Assert.Equal(0, gun.ammo);
        Assert.True(Scene.Played("click"));
        Assert.DoesNotContain(Host.Objects, o => o.name == "LightBullet(Clone)");
    }

    /// <summary>
    /// A right-click takes 10 charge from the source, 100 to 90, and plays absorb, but the ammo
    /// arrives only when extinguishing ends: 0 right away, 1 after half a second. A second
    /// right-click during the absorb takes nothing.
    /// </summary>
    [Fact]
    public void J14_AbsorbingLight()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        PlayerLightGun gun = Scene.Gun(p, 0);
        LightSourceGenerator source = Scene.Source(-1, 2, 100);
        Host.Step();
        Scene.Click(KeyCode.Mouse1);
        Host.Step();
        Assert.True(gun.extinguishing);
        Assert.Equal(90, source.lights.charge);
        Assert.True(Scene.Played("absorb"));
        Assert.Equal(0, gun.ammo);
        Scene.Click(KeyCode.Mouse1);
        Host.Step();
        Assert.Equal(90, source.lights.charge);
        Host.Run(0.5f);
        Assert.Equal(1, gun.ammo);
        Assert.False(gun.extinguishing);
    }

    /// <summary>
    /// Absorbing must do nothing when the gun already holds 7, when the source has no charge, or
    /// when the player has turned 180 degrees away from the source at (-1,0,2).
    /// </summary>
    [Fact]
    public void AbsorbingNeedsRoomChargeAndSight()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        PlayerLightGun gun = Scene.Gun(p, 7);
        LightSourceGenerator source = Scene.Source(-1, 2, 100);
        Host.Step();
        Scene.Click(KeyCode.Mouse1);
        Host.Run(0.5f);
        Assert.Equal(100, source.lights.charge);
        gun.ammo = 3;
        source.lights.charge = 0;
        Scene.Click(KeyCode.Mouse1);
        Host.Run(0.5f);
        Assert.Equal(3, gun.ammo);
        source.lights.charge = 50;
        p.transform.rotation = Quaternion.Euler(0, 180, 0);
        Scene.Click(KeyCode.Mouse1);
        Host.Run(0.5f);
        Assert.Equal(50, source.lights.charge);
        Assert.Equal(3, gun.ammo);
    }

    /// <summary>
    /// After F switches the beam on, 5 s of use leaves batteryLife near 375 and intensity at 3; the
    /// NavMeshObstacle cone stays off until start is set, then follows the beam.
    /// </summary>
    [Fact]
    public void J15_Flashlight()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        GameObject holder = Scene.Go("Flashlight", parent: p);
        PlayerFlashlight f = holder.Add<PlayerFlashlight>();
        Light beam = Scene.Go("Beam", parent: holder).Add<Light>(l => l.enabled = false);
        NavMeshObstacle cone = Scene.Go("Cone", parent: holder).Add<NavMeshObstacle>();
        Host.Step();
        Scene.Click(KeyCode.F);
        Assert.True(beam.enabled);
        Assert.True(Scene.Played("flashlight"));
        Host.Run(5f);
        Assert.InRange(f.batteryLife, 374f, 376f);
        Assert.InRange(beam.intensity, 2.99f, 3.01f);
        Assert.False(cone.enabled);
        f.start = true;
        Host.Step();
        Assert.True(cone.enabled);
        // 14 s more turns beam and cone off; over the next second batteryLife rises by about 12.5,
        // then F turns the beam on and off again.
        Host.Run(14f);
        Assert.False(beam.enabled);
        Assert.False(cone.enabled);
        float low = f.batteryLife;
        Host.Run(1f);
        Assert.InRange(f.batteryLife - low, 12.4f, 12.6f);
        Scene.Click(KeyCode.F);
        Assert.True(beam.enabled);
        Scene.Click(KeyCode.F);
        Assert.False(beam.enabled);
    }

    /// <summary>
    /// Walks the player past four use-key targets at x 10, 20, 30 and 40, pressing E at each; the
    /// gun starts inactive with 5 ammo.
    /// </summary>
    [Fact]
    public void J16_UseKey()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        PlayerLightGun gun = Scene.Gun(p, 5);
        gun.gameObject.SetActive(false);
        CanvasGroup prompt = Scene.Go("InteractUI").Add<CanvasGroup>(g => g.alpha = 0);
        prompt.gameObject.Add<InteractUI>();
        GameObject shelf = Scene.Go("Shelf", 10, 0, 0);
        movableObject movable = shelf.Add<movableObject>();
        Scene.Go("Handle", 10, 0, 0, layer: "MovableObject", parent: shelf).Box(2, true);
        GameObject pickup = Scene.Go("Pickup", 20, 0, 0, tag: "LightGunPickup");
        pickup.Box(2, true);
        pickup.Add<LightGunPickupGamma>(l => l.lightGun = gun.gameObject);
        Canvas pickupCanvas = Scene.Go("PickupCanvas").Add<Canvas>(c => c.enabled = false);
        Scene.Go("PickupHint", 20, 0, 0).Add<LightGunPickup>(l => l.canvas = pickupCanvas).gameObject.Box(2, true);
        Material green = new Material(Color.green);
        GameObject panel = Scene.Go("Panel", 30, 0, 0, layer: "InteractibleObject");
        panel.Box(2, true);
        Renderer panelRenderer = panel.Add<Renderer>();
        panel.Add<GreenActivation>(g => g.greenMat = green);
        Light panelLight = Scene.Go("PanelLight", parent: panel).Add<Light>();
        AudioSource speaker = Scene.Go("Sound").Add<AudioSource>();
        speaker.gameObject.Add<GameSoundManager>();
        AudioClip voice = Scene.Clip("voice");
        GameObject speakerZone = Scene.Go("Speaker", 40, 0, 0, layer: "InteractibleObject");
        speakerZone.Add<SphereCollider>(c => c.isTrigger = true);
        // Besides its sphere trigger the speaker zone holds a disabled box trigger with center
        // (6,0,0), so once enabled the box covers x 46.
        BoxCollider zone = speakerZone.Add<BoxCollider>(b => { b.center = new Vector3(6, 0, 0); b.isTrigger = true; b.enabled = false; });
        speakerZone.Add<AudioTrigger>(a => a.clip = voice);

        // E at the shelf's handle, on the MovableObject layer, sets activating.
        p.To(10, 0, 0);
        Scene.Click(KeyCode.E);
        Assert.True(movable.activating);

        // Inside the pickup trigger the prompt reaches full alpha and the hint canvas shows; E
        // then activates the gun with its ammo reset from 5 to 0 and destroys the pickup. At x 25
        // the walker has left the hint trigger and the canvas hides.
        p.To(20, 0, 0);
        Host.Step();
        Assert.Equal(1f, prompt.alpha);
        Assert.True(pickupCanvas.enabled);
        Scene.Click(KeyCode.E);
        Host.Step();
        Assert.True(gun.gameObject.activeSelf);
        Assert.Equal(0, gun.ammo);
        Assert.False(pickup);
        p.To(25, 0, 0);
        Assert.False(pickupCanvas.enabled);

        // E at the panel on the InteractibleObject layer gives it the green material and turns its
        // child light green; at x 34 the prompt is back to 0.
        p.To(30, 0, 0);
        Scene.Click(KeyCode.E);
        Assert.Same(green, panelRenderer.material);
        Assert.Equal(Color.green, panelLight.color);
        p.To(34, 0, 0);
        Assert.Equal(0f, prompt.alpha);

        // The speaker is stopped first, so isPlaying shows only what follows: E enables the offset
        // box without playing, and a box placed at x 46, inside it, makes the speaker play the
        // voice clip after one step.
        p.To(40, 0, 0);
        speaker.Stop();
        Scene.Click(KeyCode.E);
        Assert.True(zone.enabled);
        Assert.False(speaker.isPlaying);
        Scene.Go("Visitor", 46, 0, 0).Box();
        Host.Step();
        Assert.Same(voice, speaker.clip);
        Assert.True(speaker.isPlaying);
    }

    /// <summary>
    /// At yaw 45 E does nothing; facing the candle at (0,0.5,2), E lights it, destroys the wall and
    /// creates one TimedTriggerZone of radius about 8 at the candle, with the one-shot sound at the
    /// same spot.
    /// </summary>
    [Fact]
    public void J17_LookingAndUsing()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        GameObject candle = Scene.Go("Candle", 0, 0.5f, 2);
        candle.Box(4, true);
        ParticleSystem flame = candle.Add<ParticleSystem>();
        Light light = candle.Add<Light>(l => l.enabled = false);
        GameObject wall = Scene.Go("Wall", 0, 0, 5);
        candle.Add<Candle>(c => { c.wall = wall; c.a = Scene.Clip("match"); });
        EnemyController near = Scene.Enemy(0, 9, new Vector3(0, 0, 30)), far = Scene.Enemy(20, 0, new Vector3(40, 0, 0));
        p.transform.rotation = Quaternion.Euler(0, 45, 0);
        Host.Step();
        Scene.Click(KeyCode.E);
        Assert.False(light.enabled);
        p.transform.rotation = Quaternion.identity;
        Scene.Click(KeyCode.E);
        Assert.True(flame.emission.enabled && light.enabled);
        Assert.False(wall);
        TimedTriggerZone zone = Host.Objects.Select(o => o.GetComponent<TimedTriggerZone>()).Single(z => z);
        Assert.InRange(zone.sc.radius, 7.9f, 8f);
        Assert.Equal(new Vector3(0, 0.5f, 2), zone.transform.position);
        Assert.Equal(zone.transform.position, Host.Objects.Single(o => o.name == "One shot audio").transform.position);
        // near at (0,0,9) is about 7 units from the candle, inside the zone, and must stay put
        // until 9.5 s, while far at (20,0,0), about 20 units off, keeps moving; by 10.5 s the zone
        // is gone and near moves again.
        Host.Run(0.1f);
        Vector3 nearAt = near.transform.position, farAt = far.transform.position;
        Host.Run(9.4f);
        Assert.True(zone && near.transform.position == nearAt && far.transform.position != farAt);
        Host.Run(1f);
        Assert.False(zone);
        Assert.NotEqual(nearAt, near.transform.position);
    }

    /// <summary>
    /// An enemy brought within 0.9 units of the player must stop the player's controller and input
    /// and its own scripts, then run the death animation, fade the view and load GameOverGamma.
    /// </summary>
    [Fact]
    public void J18_Death()
    {
        Host.Reset("Level01");
        GameObject p = Scene.Player();
        GameObject view = Scene.Go("DeathCam", 0, 0.5f, 0, parent: p);
        Animator dying = view.Add<Animator>(a => a.enabled = false);
        CanvasGroup fade = Scene.Go("Fade").Add<CanvasGroup>(g => g.alpha = 0);
        GameObject ec = Scene.Go("EnemyCanvas");
        DeathSequence ds = view.Add<DeathSequence>(d => { d.enabled = false; d.cg = fade; d.ec = ec; });
        GameObject enemy = Scene.Go("Enemy", 0, 0, 3, "Enemy", "Enemy");
        enemy.Box(1, true);
        enemy.Add<Rigidbody>();
        NavMeshAgent agent = enemy.Add<NavMeshAgent>();
        EnemyController ec2 = enemy.Add<EnemyController>(c => c.visionRange = 10);
        EnemyMovement em = enemy.Add<EnemyMovement>(m => m.waypoints = new[] { Scene.Go("W", 0, 0, 3).transform });
        Host.Step();
        // To moves the enemy, not the player, to 0.9 units in front, and the checks that follow
        // need no extra step.
        enemy.To(0, 0, 0.9f);
        Assert.False(p.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled);
        Assert.False(p.GetComponent<PlayerInput>().enabled);
        Assert.False(em.enabled || ec2.enabled || agent.enabled);
        Assert.Same(enemy.transform, ds.enemyLoc);
        // 0.6 s later the dying Animator is enabled with Dieing set; Dead and LoadGameOver are
        // then called directly.
        Host.Run(0.6f);
        Assert.True(dying.enabled && dying.GetBool("Dieing"));
        ds.Dead();
        Assert.True(dying.GetBool("Dead"));
        ds.LoadGameOver();
        Assert.False(ec.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The fade is about half done after 1 s, and by 2.1 s the GameOverGamma scene is loaded.
        Host.Run(1f);
        Assert.InRange(fade.alpha, 0.45f, 0.55f);
        Host.Run(1.1f);
        Assert.Equal("GameOverGamma", Host.SceneName);
    }

    /// <summary>
    /// An enemy 5 units off on +x turns the player's view toward it: yaw is between 30 and 40
    /// degrees after 0.3 s, and forward is exactly (1,0,0), yaw 90, by 0.9 s.
    /// </summary>
    [Fact]
    public void DeathTurnsTheViewToAnEnemyAtTheSide()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        GameObject view = Scene.Go("DeathCam", 0, 0.5f, 0, parent: p);
        DeathSequence ds = view.Add<DeathSequence>(d => d.enabled = false);
        view.Add<Animator>();
        Host.Step();
        ds.enemyLoc = Scene.Go("Enemy", 5, 0, 0).transform;
        ds.enabled = true;
        Host.Run(0.3f);
        Assert.InRange(p.transform.eulerAngles.y, 30f, 40f);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(1, 0, 0), p.transform.forward);
    }

    /// <summary>
    /// Escape pauses by setting timeScale to 0 and showing the objectives canvas, and a second
    /// Escape undoes both.
    /// </summary>
    [Fact]
    public void J19_ObjectivesScreen()
    {
        Host.Reset();
        GameObject p = Scene.Player();
        GameObject screen = Scene.Go("Objectives");
        Canvas canvas = screen.Add<Canvas>(c => c.enabled = false);
        Text first = Scene.Go("Find", parent: screen).Add<Text>(t => t.text = "Find the key");
        first.gameObject.SetActive(false);
        screen.Add<Objectives>(o => { o.objectives = new[] { first }; o.complete = Color.green; });
        Scene.Go("Add", 10, 0, 0).Add<AddObjective>().gameObject.Box(2, true);
        Scene.Go("Done", 20, 0, 0).Add<CompleteObjective>().gameObject.Box(2, true);
        CanvasGroup hint = Scene.Go("Hint").Add<CanvasGroup>(g => g.alpha = 0);
        GameObject once = Scene.Go("Once", 30, 0, 0);
        once.Add<ObjectiveTrigger>(t => t.cg = hint);
        once.Box(2, true);
        Host.Step();
        Scene.Click(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(canvas.enabled);
        Scene.Click(KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(canvas.enabled);

        // The AddObjective trigger at x 10 shows the first objective and puts its text in
        // Host.Drawn for less than 2.5 s; the CompleteObjective trigger at x 20 appends "
        // (Complete)" and turns it green.
        p.To(10, 0, 0);
        Assert.True(first.gameObject.activeSelf);
        Assert.Contains(Host.Drawn, d => (string)d.Value == "Find the key");
        Host.Run(2.5f);
        Assert.Empty(Host.Drawn);
        p.To(20, 0, 0);
        Assert.Equal("Find the key (Complete)", first.text);
        Assert.Equal(Color.green, first.color);
        // The ObjectiveTrigger at x 30 shows the hint while the walker is inside and hides it on
        // leaving; one step later it is destroyed, so it works once.
        p.To(30, 0, 0);
        Assert.Equal(1f, hint.alpha);
        p.To(40, 0, 0);
        Assert.Equal(0f, hint.alpha);
        Host.Step();
        Assert.False(once);
    }

    [Fact]
    public void J20_ObjectiveRecords()
    {
        Host.Reset();
        // The target stands 1.2 units ahead of the player's Eyes child at the same height, and one
        // step is enough for the finder to see it.
        GameObject target = Scene.Go("Target", 0, 0.5f, 1.2f, layer: "Objective");
        target.Box(0.5f);
        Objective o = target.Add<Objective>();
        GameObject player = Scene.Go("Player");
        Scene.Go("Body", parent: player);
        Scene.Go("Eyes", 0, 0.5f, 0, parent: player);
        ObjectiveOriginal finder = player.Add<ObjectiveOriginal>();
        int id = target.GetInstanceID();
        o.AddObjective(id);
        o.AddObjective(7);
        Host.Step();
        Assert.True(finder.objective);
        // Pressing X_P1 completes the seen target: its id moves to completeList while 7 stays
        // incomplete.
        Host.PressButton("X_P1");
        Host.Step();
        Assert.True(o.Completed());
        Assert.Equal(new[] { 7 }, o.incompleteList);
        Assert.Equal(new[] { id }, o.completeList);
        // Decompleting the id moves it back; completing, decompleting or removing the unknown 99
        // changes neither list, and removing 7 drops it.
        o.DecompleteObjective(id);
        o.CompleteObjective(99);
        o.DecompleteObjective(99);
        o.RemoveObjective(7);
        o.RemoveObjective(99);
        Assert.Equal(new[] { id }, o.incompleteList);
        Assert.Empty(o.completeList);
        // Moved to 2.5 units ahead, the target is no longer found.
        target.transform.position = new Vector3(0, 0.5f, 2.5f);
        Host.Step();
        Assert.False(finder.objective);
    }

    /// <summary>
    /// Whatever is set before the first step, health becomes 5 and ammo 7; after that ammo is held
    /// between 0 and 7, so 9 becomes 7 and -2 becomes 0.
    /// </summary>
    [Fact]
    public void J21_PlayerState()
    {
        Host.Reset();
        PlayerState s = Scene.Go("Player").Add<PlayerState>(x => { x.health = 1; x.ammo = 1; });
        Host.Step();
        Assert.Equal(5f, s.health);
        Assert.Equal(7f, s.ammo);
        s.ammo = 9;
        Host.Step();
        Assert.Equal(7f, s.ammo);
        s.ammo = -2;
        Host.Step();
        Assert.Equal(0f, s.ammo);
    }
}
