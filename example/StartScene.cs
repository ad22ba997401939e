using UnityEngine;

/// <summary>
/// Builds what the Start (level select) scene holds and wires it as the scene would: the camera,
/// the ads and sound managers, and the level select with its 10 levels, intro and buttons.
/// </summary>
public static class StartScene
{
    public static readonly Color Bright = new Color(1, 1, 1);
    public static readonly Color Dark = new Color(0.3f, 0.3f, 0.3f);

    public static SelectManager Build()
    {
        Host.OpenScene("Start");
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<FullScreen>();
        new GameObject("Ads").AddComponent<MyAdsManager>();
        GameObject sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();

        SelectManager select = new GameObject("Select").AddComponent<SelectManager>();
        select.colorBright = Bright;
        select.colorBlack = Dark;
        select.intro = Place("Intro", 0, 10, null);
        select.background = Place("Background", 0, 0, null);
        select.skip = Place("Skip", 0.11f, -10, null);
        select.skip.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        select.skip.AddComponent<Skip>().selectManager = select;
        // The levels sit on the select panel, which slides up to y -4.53 once the intro ends.
        select.selectIntro = Place("Select panel", 0, -14.53f, null);
        select.setting = Place("Settings", 4, 8, null);
        select.soundOff = Place("Sound off", 4, 7, null);
        select.soundOn = Place("Sound on", 4, 7, null);
        select.phaohoa = Place("Fireworks", 0, 0, null);
        select.level = new GameObject[10];
        select.numberLevel = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject level = Place("Level " + (i + 1), -2 + i % 5, i < 5 ? -9.03f : -11.03f, select.selectIntro.transform);
            level.AddComponent<SpriteRenderer>().color = Dark;
            level.AddComponent<Animator>().enabled = false;
            var box = level.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.8f, 0.8f);
            box.enabled = false;
            SelectLevel selectLevel = level.AddComponent<SelectLevel>();
            selectLevel.countLevel = i + 1;
            selectLevel.selectManager = select;
            select.level[i] = level;
            select.numberLevel[i] = Place("Number " + (i + 1), level.transform.position.x, level.transform.position.y, level.transform);
            select.numberLevel[i].AddComponent<SpriteRenderer>().color = Dark;
        }
        select.tayhuongdan = Place("Guide hand", 0, -14.53f, select.selectIntro.transform);
        return select;
    }

    static GameObject Place(string name, float x, float y, Transform parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }
}
