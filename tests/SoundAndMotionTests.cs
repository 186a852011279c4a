/*
 * Tests for trigger-driven audio, reverb and light zones, small motion scripts, the crosshair
 * draw, a light-target trigger and the Utils helpers. Each test resets Host and builds a minimal
 * scene with the Scene helpers. It moves a walker in and out of box triggers with To, then checks
 * audio state, positions, velocities or helper results after advancing time. Expected values
 * follow from the configured parameters, such as a volume ramp toward maxVolume or a speed kept
 * for one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundAndMotionTests
{
    [Fact]
    public void J47_AmbientZones()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        // Both sources start silent and looping, so any volume that appears comes from the zone's
        // ramp.
        System.Action<AudioSource> quiet = a => { a.volume = 0; a.clip = Scene.Clip(); a.loop = true; };
        AudioSource[] clips = { Scene.Go("A").Add(quiet), Scene.Go("B").Add(quiet) };
        Scene.Go("Zone").Add<AmbientAudioTrigger>(z => { z.clips = clips; z.maxVolume = 0.5f; }).gameObject.Box(2, true);
        p.To(0, 0, 0);
        // A quarter second inside puts both near 0.25, half of maxVolume, and the second reaches
        // 0.5 by 1.25 seconds. Leaving drops the volume near 0.2 by 0.3 seconds, and by 0.6 both
        // sources are silent and stopped, about one unit of volume per second each way.
        Host.Run(0.25f);
        Assert.True(clips.All(c => c.isPlaying && c.volume > 0.2f && c.volume < 0.3f));
        Host.Run(1f);
        Assert.InRange(clips[1].volume, 0.5f, 0.53f);
        p.To(50, 0, 0);
        Host.Run(0.3f);
        Assert.InRange(clips[0].volume, 0.15f, 0.25f);
        Host.Run(0.3f);
        Assert.True(clips.All(c => !c.isPlaying && c.volume == 0f));
    }

    [Fact]
    public void J48_ReverbZone()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        Light l = Scene.Go("Light").Add<Light>();
        Scene.Go("Corridor").Add<AddReverb>(r => r.l = l).gameObject.Box(2, true);
        // Entering adds exactly one StoneCorridor reverb filter to the player and sets the light
        // to 0.4. Leaving removes the filter and sets the light to 1.5.
        p.To(0, 0, 0);
        Assert.Equal(AudioReverbPreset.StoneCorridor, p.GetComponents<AudioReverbFilter>().Single().reverbPreset);
        Assert.Equal(0.4f, l.intensity);
        p.To(50, 0, 0);
        Assert.Null(p.GetComponent<AudioReverbFilter>());
        Assert.Equal(1.5f, l.intensity);
    }

    [Fact]
    public void J49_SoundTriggers()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        GameObject once = Scene.Go("Once", 10, 0, 0);
        once.Box(2, true);
        once.Add<SingleAudioInstance>(s => s.a = Scene.Clip("once"));
        AudioClip[] pool = { Scene.Clip("a", 0.5f), Scene.Clip("b", 0.5f) };
        GameObject room = Scene.Go("Room", 20, 0, 0);
        room.Box(2, true);
        AudioSource roomSource = room.Add<AudioSource>();
        room.Add<PersistentAudioInstance>(s => s.clips = pool);
        GameObject prefab = Scene.Go("Source");
        prefab.Add<AudioSource>();
        // This object is what Sounds copies. Its copy is found later by the "(Clone)" suffix that
        // Unity appends to instantiated names.
        Host.MarkPrefab(prefab);
        Sounds sounds = Scene.Go("Sounds").Add<Sounds>(s => s.audioSourcePrefab = prefab);
        AudioSource hum = Scene.Go("Torch").Add<AudioSource>(a => { a.enabled = false; a.clip = Scene.Clip("hum"); a.loop = true; });
        LightAudio la = hum.gameObject.Add<LightAudio>(x => x.extinguish = Scene.Clip("hiss"));
        // Entering plays "once" as a one-shot at volume 1. A step later the trigger object is
        // destroyed, which Assert.False detects through Unity's destroyed-object bool conversion.
        p.To(10, 0, 0);
        Assert.True(Scene.Played("once"));
        Assert.Equal(1f, Host.Objects.First(o => o.name == "One shot audio").GetComponent<AudioSource>().volume);
        Host.Step();
        Assert.False(once);
        p.To(20, 0, 0);
        Host.Step();
        // The room plays a clip from the pool while the player is inside. Playback continues past
        // the 0.5-second clip length and stops within 0.6 seconds of leaving.
        Assert.True(roomSource.isPlaying && pool.Contains(roomSource.clip));
        Host.Run(0.55f);
        Assert.True(roomSource.isPlaying);
        p.To(50, 0, 0);
        Host.Run(0.6f);
        Assert.False(roomSource.isPlaying);
        // PlaySound is expected to start a copy playing the given clip at the given sample offset.
        sounds.PlaySound(pool[1], 4410, 1f);
        AudioSource spawned = Host.Objects.Single(o => o.name == "Source(Clone)").GetComponent<AudioSource>();
        Assert.True(spawned.isPlaying && spawned.clip == pool[1] && spawned.timeSamples == 4410);
        // PlayExtinguish plays the hiss as a one-shot and stops the hum. PlayIncandescent and
        // StopIncandescent then turn the hum on and off.
        la.PlayExtinguish();
        Assert.True(Scene.Played("hiss"));
        Assert.False(hum.isPlaying);
        la.PlayIncandescent();
        Assert.True(hum.isPlaying);
        la.StopIncandescent();
        Assert.False(hum.isPlaying);
    }

    [Fact]
    public void J50_MovingProps()
    {
        Host.Reset();
        // With amplitude 1 and speed pi/2, the hover is expected at the top of its swing after one
        // second, at y=3 from a base of 2.
        Transform hover = Scene.Go("Hover", 0, 2, 0).Add<Hover>(h => { h.amplitude = 1; h.speed = 1.5707964f; }).transform;
        Transform spin = Scene.Go("Spin").Add<rotate>(r => r.turnSpeed = 90).transform;
        // At 90 degrees a second, spin and orbit each turn about 90 degrees in one second. The
        // orbit carries (1,0,0) around the origin to (0,0,-1).
        Transform orbit = Scene.Go("Orbit", 1, 0, 0).Add<Rotate>(r => { r.center = Scene.Go("Center").transform; r.degreesPerSecond = 90; }).transform;
        GameObject parent = Scene.Go("Parent");
        Transform relative = Scene.Go("Relative", 1, 0, 0, parent: parent).transform;
        // The follower is expected to track relative's local position plus targetPos, so moving
        // relative to (2,0,0) gives (2,1,0) after one step.
        Transform follower = Scene.Go("Follower", parent: parent).Add<Maintenance>(m => { m.relative = relative; m.targetPos = new Vector3(0, 1, 0); }).transform;
        Rigidbody launched = Scene.Go("Launched").Add<Rigidbody>();
        launched.gameObject.Add<Forward>(f => { f.speed = 2; f.angle = 90; });
        Rigidbody kart = Scene.Go("Kart").Add<Rigidbody>();
        // Forward with speed 2 and angle 90 is expected to give velocity (2,0,0). move with speed
        // 3 and the Vertical axis at 1 gives (0,0,3), about 3 units covered in the second.
        kart.gameObject.Add<move>(m => m.speed = 3);
        Host.SetAxis("Vertical", 1);
        Host.Run(1f);
        Assert.InRange(hover.position.y, 2.99f, 3f);
        Assert.InRange(spin.eulerAngles.y, 89f, 91f);
        Assert.Equal(new Vector3(0, 0, -1), orbit.position);
        Assert.InRange(orbit.eulerAngles.y, 89f, 91f);
        relative.localPosition = new Vector3(2, 0, 0);
        Host.Step();
        Assert.Equal(new Vector3(2, 1, 0), follower.localPosition);
        Assert.Equal(new Vector3(2, 0, 0), launched.velocity);
        Assert.Equal(new Vector3(0, 0, 3), kart.velocity);
        Assert.InRange(kart.transform.position.z, 2.9f, 3.1f);
    }

    [Fact]
    public void J51_Crosshair()
    {
        Host.Reset();
        Texture2D image = new Texture2D(32, 16);
        Scene.Go("HUD").Add<Crosshair>(c => c.crosshairImage = image);
        Host.Step();
        // The expected rect centres the 32 by 16 texture on a 1920 by 1080 screen: x=960-16,
        // y=540-8.
        Assert.Equal(new Rect(960 - 16, 540 - 8, 32, 16), Host.Drawn.Single(d => d.Value == image).Key);
    }

    [Fact]
    public void J52_LightTarget()
    {
        Host.Reset();
        GameObject p = Scene.Walker(50, 0);
        LightTargetTrigger t = Scene.Go("Target").Add<LightTargetTrigger>(x => x.player = p);
        t.gameObject.Box(4, true);
        // Console output goes to a buffer so the test can see whether the facing message was
        // written. The original writer is restored before the final read.
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        // The target sits at the origin, at yaw 180 from the player at (0,0,1). No message appears
        // at 50 degrees off, and it appears at 30.
        p.transform.rotation = Quaternion.Euler(0, 130, 0);
        p.To(0, 0, 1);
        Host.Step();
        Assert.True(t.triggered);
        Assert.DoesNotContain("target is in front of me", log.ToString());
        p.transform.rotation = Quaternion.Euler(0, 150, 0);
        Host.Step();
        System.Console.SetOut(console);
        Assert.Contains("target is in front of me", log.ToString());
        // A bullet object named LightBullet passing through leaves triggered set. Only the player
        // leaving clears it.
        GameObject bullet = Scene.Go("LightBullet", 0, 0, -1);
        bullet.Add<SphereCollider>(c => c.radius = 0.1f);
        Host.Step();
        bullet.To(20, 0, 0);
        Assert.True(t.triggered);
        p.To(50, 0, 0);
        Assert.False(t.triggered);
    }

    [Fact]
    public void J53_Helpers()
    {
        Host.Reset("A");
        GameObject player = Scene.Go("Player", 0, 0, 0, "Player");
        player.Box();
        Camera cam = Scene.Go("Camera", 0, 0, 0, "MainCamera", parent: player).Add<Camera>();
        GameObject target = Scene.Go("Target", 0, 0, 3);
        target.Add<Renderer>();
        Scene.Go("Ground", 0, -1, 10, layer: "Ground").Box(1);
        BookcaseSlide runner = Scene.Go("Runner").Add<BookcaseSlide>();
        Text text = Scene.Go("Text").Add<Text>();
        Image img = Scene.Go("Image").Add<Image>();
        Host.Step();
        // After one second the text is near half alpha and the overlay nearly clear. The reverse
        // fades run 0.5 seconds and finish within 0.6.
        runner.StartCoroutine(Utils.FadeTextToOne(1f, text, 0.5f));
        runner.StartCoroutine(Utils.FadeOverlayToZero(1f, img));
        Host.Run(1f);
        Assert.InRange(text.color.a, 0.45f, 0.55f);
        Assert.True(img.color.a < 0.05f);
        Host.Run(0.6f);
        runner.StartCoroutine(Utils.FadeTextToZeroAlpha(0.5f, text));
        runner.StartCoroutine(Utils.FadeOverlayToOne(0.5f, img));
        Host.Run(0.6f);
        Assert.True(text.color.a <= 0f && img.color.a >= 1f);
        // The camera sits at the origin, facing +z. (1,1,5) is in view, while a point behind it
        // and one far to the side are not.
        Assert.True(Utils.CheckIfInFOV(cam, new Vector3(1, 1, 5)));
        Assert.False(Utils.CheckIfInFOV(cam, new Vector3(0, 0, -5)));
        Assert.False(Utils.CheckIfInFOV(cam, new Vector3(20, 0, 5)));
        // The target 3 units ahead is seen, but not with the 2f argument. It is also not seen once
        // a wall box stands between them at z=1.5.
        Assert.True(Utils.CheckIfInPlayerView(target));
        Assert.False(Utils.CheckIfInPlayerView(target, 2f));
        Scene.Go("Wall", 0, 0, 1.5f).Box(0.5f);
        Assert.False(Utils.CheckIfInPlayerView(target));
        // Hover keeps x and z and changes only y, here from 9 to 2.5.
        Assert.Equal(new Vector3(4, 2.5f, 6), Utils.Hover(new Vector3(4, 9, 6), 1.5707964f, 2f, 0.5f));
        Assert.True(Utils.InputAxisAvailable("Mouse X") && Utils.InputButtonAvailable("X_P1"));
        Assert.False(Utils.InputAxisAvailable("Jump") || Utils.InputButtonAvailable("Fire9"));
        int ground = LayerMask.GetMask(Utils.LAYER_GROUND);
        // The unit ground box at y=-1 has its top at -0.5. A downward check of 1 from y=0 reaches
        // it, 0.4 falls short, and the enemy mask ignores it.
        Assert.True(Utils.CheckIfGrounded(new Vector3(0, 0, 10), Vector3.up * -1, 1f, ground));
        Assert.False(Utils.CheckIfGrounded(new Vector3(0, 0, 10), Vector3.up * -1, 0.4f, ground));
        Assert.False(Utils.CheckIfGrounded(new Vector3(0, 0, 10), Vector3.up * -1, 1f, LayerMask.GetMask(Utils.LAYER_ENEMY)));
        // LoadScene is expected to take effect by the next step.
        Utils.LoadScene("B");
        Host.Step();
        Assert.Equal("B", Host.SceneName);
    }
}
