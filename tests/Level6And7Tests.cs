/*
 * Tests Level 6, where cream is poured onto the picked cake, together with Level 7, where a
 * missing cream is made, and the Level 7 carousel. There are eight jars, one per cream type, and
 * each has a static flag in Soluongbanh saying whether its cream has been made. Tapping a jar
 * whose cream is not made opens Level 7 for that fruit. Level 7 cuts the fruit, adds four
 * ingredients, stirs, and returns to Level 6 with the flag set. Tapping a jar whose cream is made
 * pours it onto the cake and clears the flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level6And7Tests : GameTest
{
    /// <summary>
    /// Jars and Made line up by index: jar i is handled by Jars[i], and its made flag is the
    /// Soluongbanh field named Made[i].
    /// </summary>
    static readonly Type[] Jars = { typeof(KemKiwi), typeof(KemDuaChuot), typeof(KemDuaHau), typeof(KemChuoi), typeof(KemChery), typeof(KemTao), typeof(KemDua), typeof(KemDauTay) };
    static readonly string[] Made = { "checkKiwi", "checkDuaChuot", "checkDuaHau", "checkChuoi", "checkChery", "checkTao", "checkDua", "checkDautay" };

    /// <summary>
    /// Reads the static flag through reflection, so the getter needs the field to be public and
    /// static.
    /// </summary>
    static bool IsMade(int jar) { return (bool)typeof(Soluongbanh).GetField(Made[jar]).GetValue(null); }

    static Level6Manager Level6()
    {
        Level6Manager level = Level<Level6Manager>("Level6");
        level.next = Piece("next", 4, 6, false);
        level.next.GetComponent<Animator>().enabled = false;
        level.kieubanh = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            level.kieubanh[i] = Obj("cake" + i);
            level.kieubanh[i].SetActive(false);
        }
        // Each cake type has nine cream pieces. Pouring jar i shows piece i + 1.
        level.kem1 = Pieces("kem1 ", 9);
        level.kem2 = Pieces("kem2 ", 9);
        level.kem3 = Pieces("kem3 ", 9);
        level.kem4 = Pieces("kem4 ", 9);
        level.kieukem = new Image[8];
        level.binh = new GameObject[8];
        GameObject shelf = Obj("shelf"), pourSpot = Obj("pour spot");
        for (int i = 0; i < 8; i++)
        {
            level.kieukem[i] = Obj("bar" + i).AddComponent<Image>();
            level.kieukem[i].fillAmount = 0;
            level.binh[i] = Piece("jar" + i, -3.5f + i, -4, true, 0.4f, shelf);
            ((MonoBehaviour)level.binh[i].AddComponent(Jars[i])).Set("level", level).Set("count", i + 1).Set("countPhache", i)
                .Set("currentPos", Obj("start")).Set("actionPos", Obj("above cake", 0, 3)).Set("parent1", shelf).Set("parent2", pourSpot);
        }
        Host.Frame();
        return level;
    }

    static GameObject Item<T>(Level7Manager level, GameObject bowl, float x, bool on) where T : MonoBehaviour
    {
        GameObject go = Piece(typeof(T).Name, x, -4, on, 0.4f);
        T item = go.AddComponent<T>().Set("level", level).Set("bong", Obj("shadow")).Set("target", bowl).Set("currentPos", Obj("start"))
            .Set("finishPos", Obj("pour", 0.5f, 1)).Set("outPos", Obj("out", 6, 6));
        // Only item types that declare these fields get them, so a single helper can build all
        // four kinds of ingredient.
        if (typeof(T).GetField("nuoc") != null) item.Set("nuoc", Faded("liquid"));
        if (typeof(T).GetField("child") != null) item.Set("child", new GameObject[0]).Set("duong", Faded("sugar"));
        return go;
    }

    [Fact]
    public void AnUnmadeJarSendsItsFruitToLevel7WhichMakesTheCream()
    {
        Soluongbanh.checkKieu2 = true;
        Level6Manager level6 = Level6();
        Assert.True(level6.kieubanh[1].activeSelf);
        Assert.False(level6.kieubanh[0].activeSelf);
        // Jar 3 has no made flag set, so tapping it loads Level 7 and records its index.
        Host.Tap(At(level6.binh[3]));
        Assert.Equal("Level7", Scene);
        Assert.Equal(3, Soluongbanh.countPhache);

        Level7Manager level = Level<Level7Manager>("Level7");
        level.maunuoc = Piece("juice colour", 0, 0, false);
        level.changeSprite = Sprites(8);
        level.changeMauNuoc = Sprites(8);
        level.qua = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            level.qua[i] = Piece("fruit" + i, 0, 4, false);
            level.qua[i].SetActive(false);
        }
        level.changehoaqua = new[] { Piece("piece0", 0, 0, false), Piece("piece1", 0, 0, false) };
        foreach (GameObject piece in level.changehoaqua) piece.GetComponent<SpriteRenderer>().enabled = false;
        GameObject bowl = Piece("bowl", 0, 0, false, 1);
        bowl.tag = "xepdo";
        GameObject tray = Obj("fruit tray", 0, -9), trayInPlace = Obj("tray in place", 0, -6);
        level.dovat = new[] { Item<CocnuocLv7>(level, bowl, -3, true), Item<MilkLv7>(level, bowl, -1.5f, false), Item<DuongLv7>(level, bowl, 0, false), Item<DauanLv7>(level, bowl, 1.5f, false) };
        level.dovat[3].GetComponent<DauanLv7>().Set("khay", tray).Set("khaypos", trayInPlace);
        GameObject board = Obj("cutting board"), bench = Obj("bench", 5, 0);
        GameObject knife = Piece("knife", 3, 4);
        knife.AddComponent<CatQuaLV7>().Set("level", level).Set("target1", board).Set("target2", bench);
        GameObject tip = SpoonTip(level.sound, bowl, 3.5f, true);
        GameObject spoon = tip.transform.parent.gameObject;
        GameObject done = Obj("done");
        done.SetActive(false);
        tip.AddComponent<KhayAutoLv7>().Set("bot", Piece("mixture", 0, 0, false, 0.1f)).Set("currentPos", Obj("trail")).Set("effect", done).Set("target", new GameObject[0]);
        Host.Frame();
        // Level 7 reads that index on its first frame: it shows fruit 3 and uses sprite and colour
        // 3.
        Assert.True(level.qua[3].activeSelf);
        Assert.False(level.qua[2].activeSelf);
        Assert.Same(level.changeSprite[3], level.changehoaqua[1].GetComponent<SpriteRenderer>().sprite);
        Assert.Same(level.changeMauNuoc[3], level.maunuoc.GetComponent<SpriteRenderer>().sprite);

        Host.Tap(At(knife));
        Host.Run(4.1f);
        Assert.Contains("catqua", knife.GetComponent<Animator>().triggers);
        // About four seconds after the knife is tapped, the cut animation has run, the board has
        // moved to x = -5, and the bench has moved to the origin.
        Assert.True(board.transform.position == new Vector3(-5, 0, 0));
        Assert.True(bench.transform.position == Vector3.zero);

        for (int i = 0; i < 4; i++)
        {
            // Each ingredient can only be dragged once the one before it has finished. Seven
            // seconds is enough time for each pour.
            Assert.True(level.dovat[i].GetComponent<CircleCollider2D>().enabled);
            Host.Drag(At(level.dovat[i]), new Vector2(0, 0));
            Host.Run(7);
        }
        // After four ingredients, countStep is 3. The cut fruit is showing and the fruit tray has
        // moved into place.
        Assert.Equal(3, level.countStep);
        Assert.True(level.changehoaqua[1].GetComponent<SpriteRenderer>().enabled);
        Assert.True(tray.transform.position == trayInPlace.transform.position);

        Host.Press(At(spoon));
        // Dragging the spoon tip into the bowl starts the automatic stir. The done effect appears
        // between 5.4 and 5.6 seconds after that.
        Host.DragTo(new Vector2(0, 0.8f));
        Host.Run(5.4f);
        Assert.False(done.activeSelf);
        Host.Run(0.2f);
        Assert.True(done.activeSelf);
        Host.Run(1);
        Assert.Equal("Level6", Scene);
        // Index 3 in Made is checkChuoi, so finishing Level 7 marks jar 3 as made, and a freshly
        // built Level 6 shows its bar full.
        Assert.True(Soluongbanh.checkChuoi);
        Assert.Equal(1, Level6().kieukem[3].fillAmount);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void AMadeCreamIsPouredOntoThePickedCakeAndUsedUp(int jar)
    {
        Soluongbanh.checkKieu3 = true;
        // Only the tested jar's flag is set. A made flag shows that jar's bar as full when the
        // level starts.
        typeof(Soluongbanh).GetField(Made[jar]).SetValue(null, true);
        Level6Manager level = Level6();
        Assert.Equal(1, level.kieukem[jar].fillAmount);
        Host.Tap(At(level.binh[jar]));
        // Within 2.5 seconds of the tap, the pour animation has run, the bar is empty, and the
        // cream piece for that jar is showing on cake 3.
        Host.Run(2.5f);
        Assert.Contains("dokem", level.binh[jar].GetComponent<Animator>().triggers);
        Assert.Equal(0, level.kieukem[jar].fillAmount);
        Assert.Equal(jar + 1, Soluongbanh.countKem3);
        Assert.True(level.kem3[jar + 1].GetComponent<SpriteRenderer>().enabled);
        // After about two more seconds the cream counts as used up: the flag is cleared, the jar
        // is back in its shelf position at x = -3.5 + jar, and the next button is active. The
        // scene does not change.
        Host.Run(2.1f);
        Assert.False(IsMade(jar));
        Assert.True(level.binh[jar].transform.position == new Vector3(-3.5f + jar, -4, 0));
        Assert.True(level.next.GetComponent<Animator>().enabled);
        Assert.Equal("Level6", Scene);
    }

    [Fact]
    public void TheCarouselSnapsToTheNearestItemAndOnlyItemsNearTheCentreTakeTaps()
    {
        Obj("Canvas");
        var panel = new GameObject("panel", typeof(RectTransform));
        var center = new GameObject("center", typeof(RectTransform));
        ScrollLv7 scroll = Obj("scroll").AddComponent<ScrollLv7>();
        scroll.panel = (RectTransform)panel.transform;
        scroll.center = (RectTransform)center.transform;
        // The items are placed 2 apart, so the step measured between items is 2.
        scroll.giatri = 1;
        scroll.hop = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            var item = new GameObject("item" + i, typeof(RectTransform));
            item.transform.SetParent(panel.transform);
            ((RectTransform)item.transform).anchoredPosition = new Vector2(2 * i, 0);
            item.AddComponent<CircleCollider2D>();
            scroll.hop[i] = item.AddComponent<Image>();
        }
        Host.Frame();
        Assert.Equal(2, scroll.imgDistance);
        Assert.True(scroll.hop[0].GetComponent<CircleCollider2D>().enabled);
        // At the start, the first item is at the centre and is the only one that takes taps.
        Assert.False(scroll.hop[1].GetComponent<CircleCollider2D>().enabled);

        scroll.StartDrag();
        scroll.panel.anchoredPosition = new Vector2(-3.4f, 0);
        Host.Run(1);
        // While dragging, the panel stays where it is put.
        Assert.Equal(-3.4f, scroll.panel.anchoredPosition.x);
        scroll.EndDrag();
        Host.Run(1);
        // When released at -3.4, the item at 4 is 0.6 from the centre and the item at 2 is 1.4
        // from it. The panel snaps to -4 and item 2 becomes the nearest and the only one that
        // takes taps.
        Assert.Equal(-4, scroll.panel.anchoredPosition.x, 2);
        Assert.Equal(2, scroll.minImgNum);
        Assert.True(scroll.hop[2].GetComponent<CircleCollider2D>().enabled);
        Assert.False(scroll.hop[1].GetComponent<CircleCollider2D>().enabled);
        // The static Scroll points at the live scroller, which lets other code reach it.
        Assert.True(ScrollLv7.Scroll == scroll);
    }
}
