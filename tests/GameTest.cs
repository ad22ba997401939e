using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, the game's statics as they were at load, a main camera,
/// and an empty folder for Application.persistentDataPath.
/// </summary>
public abstract class GameTest : IDisposable
{
    static Dictionary<FieldInfo, object> initialStatics;
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Reset();
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(SoundManager).Assembly.GetTypes())
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!field.IsLiteral && !field.IsInitOnly) initialStatics[field] = field.GetValue(null);
                }
            }
        }
        foreach (var entry in initialStatics)
        {
            entry.Key.SetValue(null, entry.Value);
            (entry.Value as IDictionary)?.Clear();
        }
        Application.persistentDataPath = dataPath;
        GameObject camera = Obj("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // Kept across scene loads, so tests need not build a camera for every scene.
        UnityEngine.Object.DontDestroyOnLoad(camera);
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An object with a sprite, an animator and a collider, as most of the game's pieces have.</summary>
    protected static GameObject Piece(string name, float x, float y, bool colliderOn = true, float radius = 0.5f, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.enabled = colliderOn;
        return go;
    }

    protected static GameObject Box(string name, float x, float y, float w, float h, bool colliderOn = true, string tag = "Untagged")
    {
        GameObject go = Obj(name, x, y);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>();
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.enabled = colliderOn;
        return go;
    }

    protected static SoundManager Sound()
    {
        GameObject go = Obj("Sound");
        go.AddComponent<AudioSource>();
        SoundManager sound = go.AddComponent<SoundManager>();
        sound.click = new AudioClip { name = "click" };
        sound.moveBack = new AudioClip { name = "moveBack" };
        sound.khenLamDung = new AudioClip { name = "khenLamDung" };
        sound.khenDep = new AudioClip { name = "khenDep" };
        sound.successOne = new AudioClip { name = "successOne" };
        sound.chooseLevel = new AudioClip { name = "chooseLevel" };
        sound.takePic = new AudioClip { name = "takePic" };
        return sound;
    }

    /// <summary>The finish screen: its stars start at scale 0 and its buttons' colliders off.</summary>
    protected static FinishLevel Finish(SoundManager sound, float moves = 8)
    {
        FinishLevel finish = Obj("Finish").AddComponent<FinishLevel>();
        finish.sound = sound;
        finish.countThaoTac = moves;
        finish.star = new GameObject[3];
        finish.button = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            finish.star[i] = Obj("star" + i);
            finish.star[i].transform.localScale = Vector3.zero;
            finish.button[i] = Piece("button" + i, -2 + 2 * i, -3, false);
        }
        return finish;
    }

    /// <summary>
    /// Opens the scene and builds its level manager with the fields every level has, where it has
    /// them: the sound, the finish screen, the effects (done and background start hidden), the
    /// sound icons, the guide hand and the settings.
    /// </summary>
    protected static T Level<T>(string scene) where T : MonoBehaviour
    {
        Host.OpenScene(scene);
        T level = Obj(scene).AddComponent<T>();
        SoundManager sound = Sound();
        level.GetType().GetField("sound")?.SetValue(level, sound);
        level.GetType().GetField("finishLevel")?.SetValue(level, Finish(sound));
        level.GetType().GetField("clickEffect")?.SetValue(level, Host.Asset(Obj("click effect")));
        level.GetType().GetField("effect")?.SetValue(level, Host.Asset(Obj("effect")));
        foreach (string name in new[] { "effectDone", "background", "soundOff", "soundOn", "tayhuongdan", "setting" })
        {
            GameObject go = Obj(name);
            go.SetActive(name != "effectDone" && name != "background");
            level.GetType().GetField(name)?.SetValue(level, go);
        }
        return level;
    }

    /// <summary>Pieces with their colliders off, all at the origin.</summary>
    protected static GameObject[] Pieces(string name, int count)
    {
        var pieces = new GameObject[count];
        for (int i = 0; i < count; i++) pieces[i] = Piece(name + i, 0, 0, false);
        return pieces;
    }

    /// <summary>
    /// A spoon in its holder, dragged by KhuayTayLv2 onto the bowl; returns its tip, 0.8 below it,
    /// which holds the stirring script's collider and sound.
    /// </summary>
    protected static GameObject SpoonTip(SoundManager sound, GameObject bowl, float x, bool on)
    {
        GameObject holder = Obj("spoon holder", x, -4);
        GameObject spoon = Piece("spoon", x, -4, on, 0.4f, holder);
        spoon.AddComponent<KhuayTayLv2>().Set("sound", sound).Set("target", bowl).Set("parent", holder);
        GameObject tip = Piece("spoon tip", x, -4.8f, true, 0.3f, spoon);
        tip.AddComponent<AudioSource>();
        return tip;
    }

    protected static GameObject Faded(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        return go;
    }

    protected static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
        return sprites;
    }

    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    protected static Vector2 At(GameObject go) { return go.transform.position; }
}

public static class Wiring
{
    /// <summary>Sets a public field by name, as a scene does.</summary>
    public static T Set<T>(this T script, string field, object value) where T : MonoBehaviour
    {
        script.GetType().GetField(field).SetValue(script, value);
        return script;
    }
}
