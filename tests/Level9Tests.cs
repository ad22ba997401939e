/*
 * Tests Level 9, where the four saved cakes are boxed and photographed. The cakes are loaded from
 * Prefabs by their saved names and put on plates 1 to 4. The test then picks the box, lid, bow and
 * ribbon, taps Next, takes a photo, leaves it without saving, takes another and saves it. Only the
 * save writes a png, and the save also starts the finish timer.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Level9Tests : GameTest
{
    /// <summary>
    /// Sets the fields through reflection because these option types are built here without other
    /// setup.
    /// </summary>
    static T Option<T>(Level9Manager level, string name, float x, int count) where T : MonoBehaviour
    {
        GameObject go = Piece(name, x, -4.5f);
        T option = go.AddComponent<T>();
        typeof(T).GetField("level").SetValue(option, level);
        typeof(T).GetField("count").SetValue(option, count);
        typeof(T).GetField("currentPos").SetValue(option, Obj(name + " start"));
        return option;
    }

    [Fact]
    public void DecoratedCakesAreBoxedAndPhotographed()
    {
        // The saved names are resource names. Each one is loaded from the Prefabs resources and
        // cloned onto its plate.
        for (int i = 1; i <= 4; i++) Host.AddResource("Prefabs", Host.Asset(Obj("cake" + i)));
        Soluongbanh.preString1 = "cake1";
        Soluongbanh.preString2 = "cake2";
        Soluongbanh.preString3 = "cake3";
        Soluongbanh.preString4 = "cake4";

        Level9Manager level = Level<Level9Manager>("Level9");
        level.take = Obj("Photo taker").AddComponent<TakePicture>();
        level.diabanh = new GameObject[5];
        for (int i = 0; i < 5; i++) level.diabanh[i] = Obj("plate" + i, -4 + 2 * i, 1);
        level.hop = Piece("box", 0, 0, false);
        level.nap = Piece("lid", 0, 0, false);
        level.no = Piece("bow", 0, 0, false);
        level.ruybang = Piece("ribbon", 0, 0, false);
        level.hopSprite = Sprites(2);
        level.napSprite = Sprites(2);
        level.noSprite = Sprites(2);
        level.ruybangSprite = Sprites(2);
        level.uiChange = new[] { Obj("box options"), Obj("lid options") };
        level.panelTrangTri = new[] { Obj("box panel", 0, -8), Obj("lid panel", 0, -8) };
        level.panel = new[] { Obj("p0", 0, -8), Obj("p1", 0, -5), Obj("p2", 5, -6), Obj("p3", 0, -6) };
        level.khunghinh = Obj("frame");
        level.khunghinh.transform.localScale = Vector3.zero;
        level.savePic = Box("save", -1, -1, 1, 1, false);
        level.savePic.AddComponent<SavePicLv9>().level = level;
        level.exitPic = Box("exit", 1, -1, 1, 1, false);
        level.exitPic.AddComponent<ExitPic>().level = level;
        level.takePicture = Piece("photo", -3, 3);
        level.takePicture.AddComponent<TakePic>().level = level;
        level.takePicture.SetActive(false);
        level.next = Piece("next", 3, 3, false);
        NextLv9 next = level.next.AddComponent<NextLv9>();
        next.level = level;
        next.hop = new[] { Obj("box stand", 0, 0), Obj("box away", -6, 0) };
        next.dia = new[] { Obj("plates", 0, 1), Obj("plates away", 6, 1) };
        next.chupanh = new[] { level.takePicture };

        // As the level's first start left them, before a replay starts it again.
        globalPrefabs.LoadAll("");
        Host.Frame();
        // Plate 0 gets no cake; cake i is cloned onto plate i.
        for (int i = 1; i <= 4; i++) Assert.Equal("cake" + i + "(Clone)", level.diabanh[i].transform.GetChild(0).name);
        Host.Run(1.2f);

        Option<HopLv9>(level, "box 1", -3, 1);
        Option<Naplv9>(level, "lid 1", -1.5f, 1);
        Option<NoLv9>(level, "bow 0", 0, 0);
        Option<RuybangLv9>(level, "ribbon 1", 1.5f, 1);
        Option<UILv9>(level, "lid tab", 3, 1);
        // One tap each on box 1, lid 1, bow 0 and ribbon 1, followed by the lid tab. The tab tap
        // shows the lid options and hides the box options.
        foreach (float x in new[] { -3, -1.5f, 0, 1.5f, 3 }) Host.Tap(new Vector2(x, -4.5f));
        Assert.Same(level.hopSprite[1], level.hop.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(level.napSprite[1], level.nap.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(level.noSprite[0], level.no.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(level.ruybangSprite[1], level.ruybang.GetComponent<SpriteRenderer>().sprite);
        Assert.False(level.uiChange[0].activeSelf);
        Assert.True(level.uiChange[1].activeSelf);
        Assert.True(level.next.GetComponent<CircleCollider2D>().enabled);

        Host.Tap(At(level.next));
        // The photo button appears between 0.9 and 1.1 seconds after Next, by which time the box
        // and the plates have moved away.
        Host.Run(0.9f);
        Assert.False(level.takePicture.activeSelf);
        Host.Run(0.2f);
        Assert.True(level.takePicture.activeSelf);
        Assert.True(next.hop[0].transform.position == next.hop[1].transform.position);
        Assert.True(next.dia[0].transform.position == next.dia[1].transform.position);

        Host.Tap(At(level.takePicture));
        // Settings are hidden while a photo is shown. The frame grows to a scale of 0.18 within
        // 1.3 seconds.
        Assert.False(level.setting.activeSelf);
        Host.Run(1.3f);
        Assert.True(level.khunghinh.transform.localScale == new Vector3(0.18f, 0.18f, 0.18f));
        Host.Tap(At(level.exitPic));
        Host.Run(1);
        Assert.True(level.khunghinh.transform.localScale == Vector3.zero);
        Assert.True(level.setting.activeSelf);
        Assert.True(level.takePicture.GetComponent<CircleCollider2D>().enabled);
        // Leaving without saving restores settings and the photo button, and does not write a
        // file.
        Assert.False(Directory.Exists(dataPath) && Directory.GetFiles(dataPath).Length > 0);

        Host.Tap(At(level.takePicture));
        Host.Run(1.3f);
        Host.Tap(At(level.savePic));
        // Saving writes exactly one png into persistentDataPath and shows the done effect. The
        // finish timer starts about two seconds after that.
        Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        Assert.True(level.effectDone.activeSelf);
        Assert.False(level.finishLevel.checkTime);
        Host.Run(2.1f);
        Assert.True(level.finishLevel.checkTime);
    }
}
