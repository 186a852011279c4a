using System;
using UnityEngine;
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

    public static AudioClip Clip(string name = "clip", float length = 1f) { return new AudioClip(name, length); }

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
        p.Add<PlayerAudio>(a => a.heavyBreath = a.gunShot = a.lightExplosion = a.gunClick = a.flashlight = a.absorbLight = Clip());
        GameObject cam = Go("Camera", x, 0.5f, z, "MainCamera", parent: p);
        p.GetComponent<PlayerInteractions>().cam = cam.Add<Camera>();
        return p;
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
