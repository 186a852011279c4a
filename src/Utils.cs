/*
 * Holds shared tuning values, tag, scene and layer names, and static helpers used across the game.
 * The helpers cover a ground raycast, coroutine fades for Text and Image alpha, a scene-loading
 * wrapper, two visibility tests, building a timed trigger sphere, a sine hover offset, and probes
 * for whether an input axis or button is defined. The fade methods are iterators, so they only run
 * when passed to StartCoroutine on a MonoBehaviour. Being static, the two lists keep their
 * contents across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Utils {

    #region CONSTANTS
        
    /// <summary>
    /// 0f
    /// </summary>
    public const float ZERO = 0f;
    /// <summary>
    /// 5f
    /// </summary>
    public const float LIGHT_INTENSITY_MAX = 5f;
    /// <summary>
    /// 0f
    /// </summary>
    public const float LIGHT_INTENSITY_MIN = 0f;
    /// <summary>
    /// 0.25f
    /// </summary>
    public const float LIGHT_INTENSITY_INC = 0.25f;
    /// <summary>
    /// 0.15f
    /// </summary>
    public const float LIGHT_INTENSITY_DEC = 0.15f;
    /// <summary>
    /// 7f
    /// </summary>
    public const float LIGHT_RANGE_MAX = 7f;
    /// <summary>
    /// 3.5f
    /// </summary>
    public const float LIGHT_RANGE_MIN = 3.5f;
    /// <summary>
    /// 0.2f
    /// </summary>
    public const float LIGHT_RANGE_INC = 0.2f;
    /// <summary>
    /// 0.1f
    /// </summary>
    public const float LIGHT_RANGE_DEC = 0.1f;
    /// <summary>
    /// 7
    /// </summary>
    public const int AMMO_MAX = 7;
    /// <summary>
    /// 0
    /// </summary>
    public const int AMMO_MIN = 0;
    /// <summary>
    /// 1f
    /// </summary>
    public const float AMMO_FLASHLIGHT = 1f;
    /// <summary>
    /// 0.25f
    /// </summary>
    public const float AMMO_FLASHLIGHT_DRAIN_RATE_MIN = 0.25f;
    /// <summary>
    /// 0.75f
    /// </summary>
    public const float AMMO_FLASHLIGHT_DRAIN_RATE_MAX = 0.75f;
    /// <summary>
    /// 5f
    /// </summary>
    public const float STAMINA_MAX = 5f;
    /// <summary>
    /// 0f
    /// </summary>
    public const float STAMINA_MIN = 0f;
    /// <summary>
    /// 0.02f
    /// </summary>
    public const float STAMINA_DELTA = 0.02f;
    /// <summary>
    /// 4f
    /// </summary>
    public const float STAMINA_DRAINED_WAIT_TIME = 4f;
    /// <summary>
    /// 1
    /// </summary>
    public const int AMMO_SOURCE_MAX = 1;
    /// <summary>
    /// 0
    /// </summary>
    public const int AMMO_SOURCE_MIN = 0;
    /// <summary>
    /// 1f
    /// </summary>
    public const float TORCH_INTENSITY_MAX = 1f;
    /// <summary>
    /// 0.001f
    /// </summary>
    public const float AURA_INC_INTERVAL_TIME = 0.001f;
    /// <summary>
    /// 0.2f
    /// </summary>
    public const float AURA_MAX_HOLD_TIME = 0.2f;
    /// <summary>
    /// 0.0001f
    /// </summary>
    public const float AURA_DEC_INTERVAL_TIME = 0.0001f;
    /// <summary>
    /// "Finish"
    /// </summary>
    public const string TAG_FINISH = "Finish";
    /// <summary>
    /// "Player"
    /// </summary>
    public const string TAG_PLAYER = "Player";
    /// <summary>
    /// "Enemy"
    /// </summary>
    public const string TAG_ENEMY = "Enemy";
    /// <summary>
    /// "GameOverGamma"
    /// </summary>
    public const string SCENE_GAMEOVER = "GameOverGamma";
    /// <summary>
    /// "Level01"
    /// </summary>
    public const string SCENE_LEVEL01 = "Level01";
    /// <summary>
    /// "WinGamma"
    /// </summary>
    public const string SCENE_WIN = "WinGamma";
    /// <summary>
    /// "EndGame"
    /// </summary>
    public const string SCENE_END = "EndGame";
    /// <summary>
    /// "Credits"
    /// </summary>
    public const string SCENE_CREDITS = "Credits";
    /// <summary>
    /// "IntroSequencePt1"
    /// </summary>
    public const string LEVEL_INTROSEQUENCE = "IntroSequencePt1";
    /// <summary>
    /// "Tutorial"
    /// </summary>
    public const string LEVEL_TUTORIAL = "Tutorial";
    /// <summary>
    /// "Play Test"
    /// </summary>
    public const string LEVEL_PLAYTEST = "Play Test";
    /// <summary>
    /// "Mansion"
    /// </summary>
    public const string LEVEL_MANSION = "Mansion";
    /// <summary>
    /// "John D. Dingle"
    /// </summary>
    public const string LEVEL_THE_DINGLE = "John D. Dingle";
    /// <summary>
    /// "Ground"
    /// </summary>
    public const string LAYER_GROUND = "Ground";
    /// <summary>
    /// "Objective"
    /// </summary>
    public const string LAYER_OBJECTIVE = "Objective";
    /// <summary>
    /// "Light"
    /// </summary>
    public const string LAYER_LIGHT = "Light";
    /// <summary>
    /// "Player"
    /// </summary>
    public const string LAYER_PLAYER = "Player";
    /// <summary>
    /// "LightIgnite"
    /// </summary>
    public const string LAYER_LIGHT_IGNITE = "LightIgnite";
    /// <summary>
    /// "Water"
    /// </summary>
    public const string LAYER_MIRROR = "Water";
    /// <summary>
    /// "LightBullet"
    /// </summary>
    public const string LAYER_BULLET = "LightBullet";
    /// <summary>
    /// "MovableObject"
    /// </summary>
    public const string LAYER_MOVABLE_OBJECT = "MovableObject";
    /// <summary>
    /// "Generator"
    /// </summary>
    public const string LAYER_GENERATOR = "Generator";
    /// <summary>
    /// "InteractibleObject"
    /// </summary>
    public const string LAYER_INTERACTIBLE_OBJECT = "InteractibleObject";
    /// <summary>
    /// "LightSourceGenerator"
    /// </summary>
    public const string LAYER_LIGHT_SOURCE_GENERATOR = "LightSourceGenerator";
    /// <summary>
    /// "ExtinguishBullet"
    /// </summary>
    public const string LAYER_EXTINGUISH_BULLET = "ExtinguishBullet";
    /// <summary>
    /// "Enemy"
    /// </summary>
    public const string LAYER_ENEMY = "Enemy";
    /// <summary>
    /// "LightBulletExplosion"
    /// </summary>
    public const string LAYER_LIGHT_BULLET_EXPLOSION = "LightBulletExplosion";
    /// <summary>
    /// 0
    /// </summary>
    public const int POWER_LEVEL_ZERO = 0;
    /// <summary>
    /// 1
    /// </summary>
    public const int POWER_LEVEL_ONE = 1;
    /// <summary>
    /// 2
    /// </summary>
    public const int POWER_LEVEL_TWO = 2;
    /// <summary>
    /// 3
    /// </summary>
    public const int POWER_LEVEL_THREE = 3;
    /// <summary>
    /// 4
    /// </summary>
    public const int POWER_LEVEL_FOUR = 4;
    /// <summary>
    /// 4
    /// </summary>
    public const int MAX_ESCALATION_LEVEL = 4;
    #endregion
    #region ENEMY_UTILS

    /// <summary>
    /// Static lists are shared by every caller and are not cleared by any code shown here, so
    /// entries persist from one scene to the next.
    /// </summary>
    public static List<int> incomplete = new List<int>();
    public static List<int> complete = new List<int>();
    #endregion
    #region HELPER_FUNCTIONS
    /// <summary>
    /// True if any collider on the layerMask layers lies within dist along dir from startPos; the
    /// mask is a bit mask such as LayerMask.GetMask returns, not a layer index.
    /// </summary>
    public static bool CheckIfGrounded(Vector3 startPos, Vector3 dir, float dist, int layerMask)
    {
        return Physics.Raycast(startPos, dir, dist, layerMask);
    }

    /// <summary>
    /// The optional delay runs first, so the text keeps its current alpha until it ends.
    /// WaitForSeconds and Time.deltaTime both follow Time.timeScale, so while timeScale is 0 the
    /// fade does not advance.
    /// </summary>
    public static IEnumerator FadeTextToZeroAlpha(float t, Text i, float delay = 0f)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        // Alpha is forced to 1 before fading, so the fade always starts from fully visible
        // whatever it was before.
        i.color = new Color(i.color.r, i.color.g, i.color.b, 1);

        // Each frame subtracts deltaTime/t; with t = 2 at 60 fps that is about 0.0083 per frame,
        // about 120 frames, ending when alpha reaches 0 or below.
        while (i.color.a > 0.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Mirror of the fade-out: after the delay, alpha is set to 0 and rises by deltaTime/t each
    /// frame until it reaches 1. Called with t = 5 and delay = 7, a text keeps its alpha for 7 s,
    /// then goes to 0 and becomes fully visible about 5 s later.
    /// </summary>
    public static IEnumerator FadeTextToOne(float t, Text i, float delay = 0f)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        i.color = new Color(i.color.r, i.color.g, i.color.b, 0);

        while (i.color.a < 1f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Same steps as the text fade-out, applied to an Image colour: wait, set alpha to 1, then
    /// lower it by deltaTime/t per frame down to 0.
    /// </summary>
    public static IEnumerator FadeOverlayToZero(float t, Image i, float delay = 0f)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        i.color = new Color(i.color.r, i.color.g, i.color.b, 1);

        while (i.color.a > 0.0f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Image version of the fade-in: wait, set alpha to 0, then raise it by deltaTime/t per frame
    /// up to 1.
    /// </summary>
    public static IEnumerator FadeOverlayToOne(float t, Image i, float delay = 0f)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        i.color = new Color(i.color.r, i.color.g, i.color.b, 0);

        while (i.color.a < 1f)
        {
            i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (Time.deltaTime / t));
            yield return null;
        }
    }

    /// <summary>
    /// Loads by name and replaces the open scenes; the name must match a scene added to the build
    /// settings.
    /// </summary>
    public static void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Returns true if target is in the veiw area of the camera.
    /// </summary>
    /// <param name="cam"></param>
    /// <param name="targetPos"></param>
    /// <returns></returns>
    public static bool CheckIfInFOV(Camera cam, Vector3 targetPos)
    {
        // Viewport x and y run from 0 to 1 across the view and z is the depth in front of the
        // camera.
        Vector3 viewPos = cam.WorldToViewportPoint(targetPos);
        // z > 0 excludes points behind the camera, whose x and y could also fall in range; the
        // bounds are strict, so a point exactly on an edge counts as outside.
        return (viewPos.z > 0 && viewPos.x > 0 && viewPos.x < 1 && viewPos.y > 0 && viewPos.y < 1);
    }

    public static bool CheckIfInPlayerView(GameObject target, float range = float.PositiveInfinity)
    {
        // Renderer.isVisible is true when any camera renders the object, so this gate alone does
        // not prove the main camera sees it; the target must have a Renderer.
        if(target.GetComponent<Renderer>().isVisible)
        {
            Debug.DrawRay(target.transform.position, Camera.main.gameObject.transform.position - target.transform.position, Color.red, 0.5f);
            RaycastHit hit;
            // The ray goes from the target toward the main camera's position, and the result is
            // true only when the first collider hit within range is tagged Player.
            if(Physics.Raycast(target.transform.position, Camera.main.gameObject.transform.position - target.transform.position, out hit, range) && hit.collider.tag == TAG_PLAYER)
            {
                Debug.Log("Player found");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds a new object at origin with a trigger sphere of the given radius and a
    /// TimedTriggerZone set from timer and burst, then returns it to the caller.
    /// </summary>
    public static GameObject CreateFreezeZone(Vector3 origin, float radius = 5f, float timer = 3f,bool burst = false)
    {
        GameObject ret = new GameObject();

        SphereCollider sc = ret.AddComponent<SphereCollider>();
        TimedTriggerZone ttz = ret.AddComponent<TimedTriggerZone>();

        // Placing the zone on the LightBulletExplosion layer is what lets layer checks such as
        // ShootEnemyToContinue's react to it.
        ret.layer = LayerMask.NameToLayer(LAYER_LIGHT_BULLET_EXPLOSION);
        sc.radius = radius;
        sc.isTrigger = true;
        ttz.sc = sc;
        ttz.initialTimer = timer;
        ttz.burst = burst;
       
        
		ret.transform.position = origin;

        return ret;
    }

    public static Vector3 Hover(Vector3 pos, float input, float maxHeight,float multiplier)
    {
        // Only y changes: it swings between maxHeight - multiplier and maxHeight + multiplier, so
        // with maxHeight 2, multiplier 0.5 and input π/2, y is 2.5.
        pos.y = maxHeight + (Mathf.Sin(input) * multiplier);
        return pos;
    }

    /// <summary>
    /// Probes the Input Manager by reading the axis and discarding the value; a UnityException
    /// becomes false, and any other exception passes to the caller.
    /// </summary>
    public static bool InputAxisAvailable(string axis)
    {
        try
        {
            Input.GetAxis(axis);
            return true;
        }
        catch (UnityException){
            return false;
        }
    }


    /// <summary>
    /// Same probe for a button name, using Input.GetButton and discarding its result.
    /// </summary>
    public static bool InputButtonAvailable(string button)
    {
        try
        {
            Input.GetButton(button);
            return true;
        }
        catch (UnityException)
        {
            return false;
        }
    }

    #endregion

}
