/*
 * Runs Level 4 using the cake counts that Level 3 leaves in Soluongbanh. For each counted cake the
 * level spawns a raw clone, with a baked clone as its child. The test turns the power on, puts the
 * raw cakes in the pan, waits while they bake, turns the power off and moves the baked cakes onto
 * the tray. The final checks are on the done effect and on the finish timer.
 */
using UnityEngine;
using Xunit;

public class Level4Tests : GameTest
{
    [Fact]
    public void CountedCakesAreBakedAndPutOnTheTray()
    {
        // Counts of 1, 2 and 1 for types 1, 2 and 4 should give four cakes in type order, with
        // type 2 spawned twice.
        Soluongbanh.kieu1 = 1;
        Soluongbanh.kieu2 = 2;
        Soluongbanh.kieu4 = 1;
        Level4Manager level = Level<Level4Manager>("Level4");
        GameObject tray = Box("tray", 0, -8, 5, 1.2f, false, "xepdo");
        level.khay = new[] { tray, Obj("tray in view", 0, -4), Obj("tray away", 0, -9) };
        level.khayPos = new GameObject[4];
        for (int i = 0; i < 4; i++) level.khayPos[i] = Obj("slot" + i, -1.5f + i, -8, tray);
        level.kieubanh = new GameObject[4];
        level.banhchin = new GameObject[4];
        for (int k = 0; k < 4; k++)
        {
            // Registered as assets so that the level's instantiation yields "(Clone)" copies, and
            // the names checked below depend on that.
            level.kieubanh[k] = Host.Asset(Piece("raw" + k, 0, 0, true, 0.4f));
            level.kieubanh[k].AddComponent<BanhLv4>();
            level.banhchin[k] = Host.Asset(Piece("baked" + k, 0, 0, false, 0.4f));
            // The baked sprite starts fully transparent and fades in while baking, while the raw
            // sprite fades out.
            level.banhchin[k].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            level.banhchin[k].AddComponent<BanhNuongLv4>();
        }
        level.chaobanh = new GameObject[6];
        // The first four pan entries are drop slots 0.4 apart, entry 4 is the pan itself with the
        // drop tag, and entry 5 is the smoke.
        for (int i = 0; i < 4; i++) level.chaobanh[i] = Obj("pan slot" + i, -0.6f + 0.4f * i, 1);
        level.chaobanh[4] = Piece("pan", 0, 1, true, 1.5f);
        level.chaobanh[4].tag = "xepdo";
        level.chaobanh[5] = Obj("smoke");
        level.chaobanh[5].SetActive(false);
        GameObject powerOff = Piece("power off", 4, 5, false);
        // The needle starts at x = -3 and the "hot" mark is at x = 0. While baking, the needle
        // moves toward the hot mark, which is why the x range is checked below.
        level.nhietdo = new[] { Obj("needle", -3, 6), Obj("n1"), Obj("hot", 0, 6), Obj("done", 3, 6), Obj("n4"), powerOff, Piece("gauge", 0, 8, false) };
        level.nhietdo[4].SetActive(false);
        GameObject hint = Obj("power hint");
        powerOff.AddComponent<PowerOffLv4>().Set("level", level).Set("target", Piece("off light", 0, 0, false)).Set("huongdan", hint);
        GameObject power = Piece("power", -4, 5);
        GameObject heat = Obj("heat");
        heat.transform.localScale = Vector3.zero;
        GameObject glow = Obj("glow");
        glow.SetActive(false);
        power.AddComponent<PowerLv4>().Set("level", level).Set("target", Piece("on light", 0, 0, false)).Set("nhietdo", new[] { heat, glow });
        Host.Frame();

        // Two raw1 clones come from kieu2 = 2. A type with a count of zero adds no cake.
        Assert.Equal(new[] { "raw0(Clone)", "raw1(Clone)", "raw1(Clone)", "raw3(Clone)" }, level.listBanhSong.ConvertAll(c => c.name).ToArray());
        Assert.Equal("baked1(Clone)", level.listBanhNuong[2].name);
        // Each baked cake is a child of its raw cake, so it follows the raw cake into the pan.
        Assert.Same(level.listBanhSong[2].transform, level.listBanhNuong[2].transform.parent);

        Host.Tap(At(power));
        // About 4.6 seconds after power on, the heat is at full scale, the tray has moved into
        // view and the hand hint is shown.
        Host.Run(4.6f);
        Assert.True(heat.transform.localScale == Vector3.one);
        Assert.True(tray.transform.position == level.khay[1].transform.position);
        Assert.True(level.tayhuongdan.activeSelf);

        for (int i = 0; i < 4; i++)
        {
            // Every raw cake is dropped on the pan centre and goes to the slot with its own index,
            // in the order they were dropped.
            Host.Drag(At(level.listBanhSong[i]), new Vector2(0, 1));
            Assert.True(level.listBanhSong[i].transform.position == level.chaobanh[i].transform.position);
        }
        // Once all four cakes are in, the pan stops taking drops.
        Assert.False(level.chaobanh[4].GetComponent<CircleCollider2D>().enabled);
        Host.Run(6.5f);
        Assert.True(level.listBanhSong[0].GetComponent<SpriteRenderer>().color.a < 0.05f);
        Assert.True(level.listBanhNuong[0].GetComponent<SpriteRenderer>().color.a > 0.95f);
        Assert.InRange(level.nhietdo[0].transform.position.x, 0.01f, 0.5f);
        Assert.Contains("nhapnhay", level.nhietdo[6].GetComponent<Animator>().triggers);

        Host.Tap(At(powerOff));
        // Turning the power off moves the level on by one step. The wait that follows lets the
        // baked cakes become draggable.
        Assert.Equal(1, level.countStep);
        Host.Run(1.1f);
        for (int i = 0; i < 4; i++)
        {
            // All four cakes are dropped on the tray centre and each lands in slot i. The effect
            // appears once the fourth one lands.
            Host.Drag(At(level.listBanhNuong[i]), At(tray));
            Assert.True(level.listBanhNuong[i].transform.position == level.khayPos[i].transform.position);
        }
        Assert.True(level.effectDone.activeSelf);
        Host.Run(2.1f);
        Assert.True(level.finishLevel.checkTime);
    }
}
