/*
 * Tests Level 8, where the cake is decorated. Build starts the level for a type 2 cake that
 * already has cream. Tapping buttons changes the cream and topping sprites, spawns candy, cookie
 * and sprinkle copies, and switches tabs. Next saves the cake for Level 9. The first three cakes
 * go back to Level 5, and the fourth cake starts the finish screen instead.
 */
using UnityEngine;
using Xunit;

public class Level8Tests : GameTest
{
    Level8Manager level;

    /// <summary>
    /// There are two prefabs per decoration kind, and each starts with no gravity. A decoration
    /// gains gravity only when it is dragged off the cake.
    /// </summary>
    static GameObject[] Decorations<T>(string name) where T : MonoBehaviour
    {
        var prefabs = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            prefabs[i] = Host.Asset(Piece(name + i, 0, 0, true, 0.3f));
            prefabs[i].AddComponent<Rigidbody2D>().gravityScale = 0;
            prefabs[i].AddComponent<T>().Set("count", i);
        }
        return prefabs;
    }

    GameObject Button<T>(float x, float y, int count) where T : MonoBehaviour
    {
        GameObject go = Piece(typeof(T).Name + count, x, y, true, 0.4f);
        // The count picks the sprite, prefab or tab that this button selects.
        go.AddComponent<T>().Set("level", level).Set("count", count).Set("currentPos", Obj("start"));
        return go;
    }

    void Build()
    {
        Soluongbanh.checkKieu2 = true;
        Soluongbanh.kieu2 = 2;
        // With countKem2 = 4, kem2 piece 4 is shown on the cake, and the other pieces stay hidden.
        Soluongbanh.countKem2 = 4;
        level = Level<Level8Manager>("Level8");
        level.next = Piece("next", 4, 6, false);
        level.next.GetComponent<Animator>().enabled = false;
        level.next.AddComponent<NextLevel8>().level = level;
        level.banhkem = Piece("cream", 0, 1, false);
        level.fun = Piece("topping", 0, 1, false);
        level.trangtri = Obj("decorations");
        level.keo = Obj("candies", -1, 1);
        level.banhquy = Obj("cookies", 1, 1);
        level.sprink = Obj("sprinkles", 0, 2);
        Piece("cake top", 0, 1, true, 2).tag = "xepdo";
        level.kieubanh = new[] { Obj("cakeA"), Obj("cakeB"), Obj("cakeC"), Obj("cakeD") };
        foreach (GameObject cake in level.kieubanh) cake.SetActive(false);
        level.kem1 = Pieces("kem1 ", 5);
        level.kem2 = Pieces("kem2 ", 5);
        level.kem3 = Pieces("kem3 ", 5);
        level.kem4 = Pieces("kem4 ", 5);
        level.kem = Sprites(2);
        level.funSprite = Sprites(2);
        level.keoPre = Decorations<KeoPreLv8>("candy");
        level.banhquyPre = Decorations<BanhQuyPreLv8>("cookie");
        level.sprinkPre = Decorations<SprinkPreLv8>("sprinkle");
        level.uiChild = new GameObject[5];
        level.panelTrangTri = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            level.uiChild[i] = Obj("tab panel" + i);
            level.panelTrangTri[i] = Obj("tab slide" + i, 0, -9);
        }
        level.panel = new[] { Obj("p0", 0, -9), Obj("p1", 0, -6), Obj("p2", 5, -7), Obj("p3", 0, -7) };
        Host.Frame();
        // Waits for the start motion to finish; after it, Next can be tapped.
        Host.Run(1.2f);
    }

    [Fact]
    public void TheCakeIsDecoratedAndNextSavesItForLevel9()
    {
        Build();
        Assert.True(level.kieubanh[1].activeSelf);
        // The decorations are moved under the picked cake, so anything saved with that cake
        // includes them.
        Assert.Same(level.kieubanh[1].transform, level.trangtri.transform.parent);
        Assert.True(level.kem2[4].GetComponent<SpriteRenderer>().enabled);
        Assert.False(level.kem2[1].GetComponent<SpriteRenderer>().enabled);
        Assert.True(level.next.GetComponent<CircleCollider2D>().enabled);

        Button<KemLv8>(-4, -4, 1);
        Button<FunLv8>(-3, -4, 0);
        Button<KeoLv8>(-2, -4, 1);
        Button<BanhQuyLv8>(-1, -4, 0);
        Button<SprinkLv8>(0, -4, 1);
        Button<UIlv8>(2, -4, 1);
        Button<UIlv8>(3, -4, 2);
        // The tap at x = -2 is given twice, yet only one candy exists. A candy tap adds nothing
        // while a candy is still held, and after that candy is dropped, the same tap adds one.
        foreach (float x in new[] { -4, -3, -2, -2, -1, 0, 3 }) Host.Tap(new Vector2(x, -4));
        Assert.Same(level.kem[1], level.banhkem.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(level.funSprite[0], level.fun.GetComponent<SpriteRenderer>().sprite);
        GameObject candy = Assert.Single(level.listKeoPre);
        Assert.Single(level.listBanhQuyPre);
        Assert.Single(level.listSprinkPre);
        Assert.True(level.uiChild[2].activeSelf);
        Assert.False(level.uiChild[1].activeSelf);
        // Switching to tab 2 turns off the candy's collider and turns on the cookie's. Only the
        // decorations of the current tab can be dragged.
        Assert.False(candy.GetComponent<CircleCollider2D>().enabled);
        Assert.True(level.listBanhQuyPre[0].GetComponent<CircleCollider2D>().enabled);

        Host.Tap(new Vector2(2, -4));
        Host.Run(0.5f);
        // Going back to tab 1 lets the candy be dragged again. The candy is under the candy
        // holder, with no gravity.
        Assert.Same(level.keo.transform, candy.transform.parent);
        Assert.Equal(0, candy.GetComponent<Rigidbody2D>().gravityScale);
        Host.Drag(new Vector2(-1, 1), new Vector2(-1, -6));
        // The drop point is off the cake, so the candy is released from its parent and falls.
        Assert.Equal(1, candy.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Null(candy.transform.parent);
        Host.Tap(new Vector2(-2, -4));
        Assert.Equal(2, level.listKeoPre.Count);

        Host.Tap(At(level.next));
        Assert.Equal("Level5", Scene);
        // Saving uses up one type 2 cake and clears the type flag. The cake is stored under a name
        // made from the shown cake, and the game returns to Level 5 for the next cake.
        Assert.Equal(1, Soluongbanh.kieu2);
        Assert.False(Soluongbanh.checkKieu2);
        Assert.Equal("cakeB2", Soluongbanh.preString1);
    }

    [Fact]
    public void TheFourthCakeStartsTheFinishScreen()
    {
        // Three cakes have already been decorated, so the one that follows is the fourth cake.
        Soluongbanh.countTrangtri = 3;
        Build();
        Host.Tap(At(level.next));
        Assert.Equal("Level8", Scene);
        // The fourth cake goes to preString4, and the level stays on Level 8 to show its finish
        // screen.
        Assert.Equal("cakeB2", Soluongbanh.preString4);
        Assert.True(level.background.activeSelf);
        Assert.True(level.finishLevel.checkTime);
    }
}
