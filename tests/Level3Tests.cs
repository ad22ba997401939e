/*
 * Plays Level 3 from start to finish: the level is started, the sifter is used twice, one mould is
 * dragged onto each of the four places, and the chosen shapes are moved onto the tray until Level
 * 4 loads. Each place holds one hidden shape option per mould type, and each mould's tag picks
 * which option survives. Soluongbanh is static and carries the counted cakes into Level 4, so what
 * this test leaves there feeds the next level.
 */
using UnityEngine;
using Xunit;

public class Level3Tests : GameTest
{
    [Fact]
    public void MouldsAreFilledCountedAndStackedThenLevel4Loads()
    {
        // The level sets this count back to zero when it starts, so a leftover value must not
        // survive into the counts checked further down.
        Soluongbanh.kieu1 = 5;
        Level3Manager level = Level<Level3Manager>("Level3");
        GameObject tray = Box("tray", 0, 9, 5, 1.2f, false, "xepdo");
        // khay[1] is the spot the tray moves to once all four places are filled; the slots below
        // are children of the tray, so they move along with it.
        level.khay = new[] { tray, Obj("tray in place", 0, 4.5f) };
        level.khayPos = new GameObject[4];
        for (int i = 0; i < 4; i++) level.khayPos[i] = Obj("slot" + i, -1.5f + i, 9, tray);
        level.khay[0].AddComponent<KhayLv3>().level = level;

        // The four places, top-left, top-right, bottom-right, bottom-left: each a target for the
        // moulds and one shape option for each of the four mould types.
        var areas = new[] { new Vector2(-2, 2), new Vector2(2, 2), new Vector2(2, -1), new Vector2(-2, -1) };
        var groups = new GameObject[4][];
        for (int a = 0; a < 4; a++)
        {
            Piece("target" + a, areas[a].x, areas[a].y, true, 0.5f).tag = "khuon";
            groups[a] = new GameObject[4];
            for (int k = 0; k < 4; k++)
            {
                GameObject option = Piece("shape" + a + k, areas[a].x, areas[a].y, true, 0.5f);
                option.GetComponent<SpriteRenderer>().enabled = false;
                // The count value picks the place and countArr picks the mould type, so
                // groups[a][k] always belongs to mould type k + 1.
                option.AddComponent<KieuBanh1Lv3>().Set("level", level).Set("tagString", "kieu" + (k + 1)).Set("count", a).Set("countArr", k);
                GameObject mouldImage = Obj("mould image", areas[a].x, areas[a].y);
                mouldImage.AddComponent<SpriteRenderer>().enabled = false;
                option.AddComponent<XepBanhLv3>().Set("level", level).Set("currentPos", Obj("start")).Set("khuon", mouldImage).enabled = false;
                groups[a][k] = option;
            }
        }
        level.topLeft = groups[0];
        level.topRight = groups[1];
        level.botRight = groups[2];
        level.botLeft = groups[3];
        level.khuonbanh = new GameObject[4];
        for (int k = 0; k < 4; k++)
        {
            // The moulds sit 2 apart on the bottom row, at x = -3, -1, 1 and 3, which keeps each
            // drag start on exactly one mould.
            level.khuonbanh[k] = Piece("mould" + k, -3 + 2 * k, -4, false, 0.4f);
            level.khuonbanh[k].tag = "kieu" + (k + 1);
            level.khuonbanh[k].AddComponent<Khuan1Lv3>().Set("level", level).Set("count", k).Set("tagString", "khuon")
                .Set("currentPos", Obj("start")).Set("child", Piece("lid", -3 + 2 * k, -4, false, 0.1f, level.khuonbanh[k]));
        }
        GameObject sift = Box("sift", 0, -6.5f, 1, 1);
        sift.AddComponent<Animator>();
        var flour = new[] { Piece("flour0", 0, 0, false), Piece("flour1", 0, 0, false), Piece("flour2", 0, 0, false) };
        sift.AddComponent<ChayLv3>().Set("level", level).Set("bot", flour);
        // The first frame runs every Start, and that is where the level resets the counts.
        Host.Frame();
        Assert.Equal(0, Soluongbanh.kieu1);
        // A shape tapped before its mould lands stays where it is and can still be picked.
        Host.Tap(areas[3]);
        Host.Run(0.4f);
        Assert.True(groups[3][3].transform.position == (Vector3)areas[3]);

        // The first sift disables the first mould's collider, and the second sift enables it
        // again. A mould cannot be dragged until the flour has been sifted twice.
        Host.Tap(At(sift));
        Host.Run(2.1f);
        Assert.False(level.khuonbanh[0].GetComponent<CircleCollider2D>().enabled);
        Host.Tap(At(sift));
        Host.Run(2.1f);
        // Only flour[2] is checked, as the last flour piece shown after the second sift.
        Assert.True(flour[2].GetComponent<SpriteRenderer>().enabled);
        Assert.True(level.khuonbanh[0].GetComponent<CircleCollider2D>().enabled);

        // The moulds chosen per place are types 1, 2, 2 and 4, so type 2 is used twice and type 3
        // is never used. This gives counts of 1, 2, 0 and 1.
        int[] mouldFor = { 0, 1, 1, 3 };
        for (int a = 0; a < 4; a++)
        {
            GameObject mould = level.khuonbanh[mouldFor[a]];
            Host.Drag(At(mould), areas[a]);
            Host.Run(1.5f);
            Assert.Contains("dongkhuon", mould.GetComponentInChildren<Animator>().triggers);
        }
        Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { Soluongbanh.kieu1, Soluongbanh.kieu2, Soluongbanh.kieu3, Soluongbanh.kieu4 });
        for (int a = 0; a < 4; a++)
        {
            // Only the option that matches the dropped mould stays active, and it becomes visible
            // as well.
            for (int k = 0; k < 4; k++) Assert.Equal(k == mouldFor[a], groups[a][k].activeSelf);
            Assert.True(groups[a][mouldFor[a]].GetComponent<SpriteRenderer>().enabled);
        }
        // About half a second after the last mould lands, the tray slides to its place.
        Host.Run(0.5f);
        Assert.True(tray.transform.position == level.khay[1].transform.position);

        for (int a = 0; a < 4; a++)
        {
            // Every shape is dropped at the same tray point, yet each one lands in slot a. The
            // slot is picked by the place, not by where the shape is dropped.
            Host.Drag(areas[a], new Vector2(0, 4.5f));
            Assert.True(groups[a][mouldFor[a]].transform.position == level.khayPos[a].transform.position);
        }
        Assert.Equal(4, level.countKhay);
        // Level 4 loads at some point between 1.9 and 2.1 seconds after the fourth shape is
        // placed.
        Host.Run(1.9f);
        Assert.Equal("Level3", Scene);
        Host.Run(0.2f);
        Assert.Equal("Level4", Scene);
    }
}
