/*
 * Tests Level 5, where the counted cakes are shown in a horizontal scroller and one of them is
 * picked. Only the cake nearest the centre is full size and takes taps. A press that moves the
 * content counts as a scroll, not a pick, and a plain tap on the centred cake loads Level 6 with
 * that cake's type flag set.
 */
using UnityEngine;
using Xunit;

public class Level5Tests : GameTest
{
    /// <summary>
    /// Makes count cakes of one type, all placed at the same point below the view. The level then
    /// moves the ones it uses into the scroller.
    /// </summary>
    static GameObject[] Cakes<T>(Level5Manager level, int type, int count) where T : MonoBehaviour
    {
        var cakes = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            cakes[i] = Piece("cake" + type + i, 0, -6);
            cakes[i].AddComponent<T>().Set("level", level).Set("currentPos", Obj("start"));
        }
        return cakes;
    }

    [Fact]
    public void OnlyTheCentredCakeTakesATapAndATapPicksItsType()
    {
        Soluongbanh.kieu1 = 1;
        Soluongbanh.kieu2 = 2;
        Soluongbanh.kieu4 = 1;
        // A stale flag from an earlier pick; the level clears it when it starts.
        Soluongbanh.checkKieu1 = true;
        Level5Manager level = Level<Level5Manager>("Level5");
        level.content = Obj("content");
        level.center = Obj("center");
        level.khoangcach = 1;
        level.kieubanh1 = Cakes<Chon1Lv5>(level, 1, 2);
        level.kieubanh2 = Cakes<Chon2Lv5>(level, 2, 2);
        level.kieubanh3 = Cakes<Chon3Lv5>(level, 3, 2);
        level.kieubanh4 = Cakes<Chon4Lv5>(level, 4, 2);
        Host.Frame();

        // The level takes the first kieuN cakes of each type, in type order. Here that is 1, 2, 0
        // and 1, so type 3 adds nothing.
        Assert.Equal(new[] { level.kieubanh1[0], level.kieubanh2[0], level.kieubanh2[1], level.kieubanh4[0] }, level.listBanh);
        Assert.Same(level.content.transform, level.kieubanh2[1].transform.parent);
        // Cakes the level does not use are left out of the content.
        Assert.Null(level.kieubanh3[0].transform.parent);
        Assert.False(Soluongbanh.checkKieu1);
        Assert.InRange(Soluongbanh.randomKem, 0, 6);

        // The scroll view lays the cakes out 2 apart; the first stands at the centre.
        for (int i = 0; i < 4; i++) level.listBanh[i].transform.position = new Vector3(2 * i, 0, 0);
        Host.Frame();
        // The centred cake is at full scale. Its neighbour, 2 away, is scaled to 0.6 and has its
        // collider turned off.
        Assert.True(level.listBanh[0].transform.localScale == Vector3.one);
        Assert.True(level.listBanh[1].transform.localScale == new Vector3(0.6f, 0.6f, 0.6f));
        Assert.False(level.listBanh[1].GetComponent<CircleCollider2D>().enabled);

        // The content moves by -2 between press and release, so the release is a scroll. The scene
        // stays the same, and the second cake is now the one at the centre that takes taps.
        Host.Press(new Vector2(0, 0));
        level.content.transform.position = new Vector3(-2, 0, 0);
        Host.Release();
        Assert.Equal("Level5", Scene);
        Assert.True(level.listBanh[1].GetComponent<CircleCollider2D>().enabled);
        Assert.False(level.listBanh[0].GetComponent<CircleCollider2D>().enabled);

        Host.Tap(new Vector2(0, 0));
        // The cake at the centre is listBanh[1], which is a type 2 cake, so only checkKieu2 is
        // set.
        Assert.Equal("Level6", Scene);
        Assert.True(Soluongbanh.checkKieu2);
        Assert.False(Soluongbanh.checkKieu1 || Soluongbanh.checkKieu3 || Soluongbanh.checkKieu4);
    }
}
