/*
 * Plays Level2 through the host. Four ingredients are dragged onto the bowl one at a time, then
 * the spoon stirs the batter, either through KhuayAutoLv2 while held there or through
 * KhuayTayBoxLv2 only while it moves. Build keeps dovat in pouring order with the spoon last. The
 * tests check which collider is on before each step, the step count after each pour, and that the
 * done effect and then the finish timer follow the stirring.
 */
using UnityEngine;
using Xunit;

public class Level2Tests : GameTest
{
    /// <summary>
    /// The ingredient sits at x, -4 with its collider off and four parts on the same spot. Its
    /// script gets the bowl, a pouring spot at 0.5, 1, an exit at 6, 6, and a sprite at alpha 0
    /// under the field named by poured. The parts are set only where the script has a child field.
    /// </summary>
    static GameObject Ingredient<T>(Level2Manager level, GameObject bowl, float x, string poured) where T : MonoBehaviour
    {
        GameObject go = Piece(typeof(T).Name, x, -4, false, 0.4f);
        var children = new GameObject[4];
        for (int i = 0; i < 4; i++) children[i] = Piece("part" + i, x, -4, false, 0.1f, go);
        T script = go.AddComponent<T>().Set("level", level).Set("bong", Obj("shadow")).Set("target", bowl)
            .Set("currentPos", Obj("start")).Set("finishPos", Obj("pour", 0.5f, 1)).Set("outPos", Obj("out", 6, 6)).Set(poured, Faded(poured));
        if (typeof(T).GetField("child") != null) script.Set("child", children);
        return go;
    }

    Level2Manager level;
    GameObject bowl, holder, spoon, tip, batter;

    void Build()
    {
        level = Level<Level2Manager>("Level2");
        bowl = Piece("bowl", 0, 0, false, 1);
        bowl.tag = "xepdo";
        level.batbot = new[] { bowl };

        // The spoon sits at 3, -4 with its collider off; the second test turns it on by hand.
        tip = SpoonTip(level.sound, bowl, 3, false);
        spoon = tip.transform.parent.gameObject;
        holder = spoon.transform.parent.gameObject;
        batter = Piece("batter", 0, 0, false, 0.1f);
        batter.GetComponent<SpriteRenderer>().enabled = false;

        level.dovat = new[]
        {
            Ingredient<BotMylv2>(level, bowl, -3, "botmy"), Ingredient<CocNuocLv2>(level, bowl, -1.5f, "nuoc"),
            Ingredient<DuongLv2>(level, bowl, 0, "duong"), Ingredient<TrungLv2>(level, bowl, 1.5f, "trung"), spoon,
        };
    }

    [Fact]
    public void IngredientsArePouredInTurnAndStirringEndsTheLevel()
    {
        Build();
        tip.AddComponent<KhuayAutoLv2>().Set("level", level).Set("bot", batter).Set("target", new[] { Obj("flour in bowl") });
        Host.Run(1.1f);
        Assert.True(level.dovat[0].GetComponent<CircleCollider2D>().enabled);
        Assert.False(level.dovat[1].GetComponent<CircleCollider2D>().enabled);

        // Dropping the flour at -3, 3, away from the bowl, sends it back to its start and counts
        // no step.
        Host.Drag(new Vector2(-3, -4), new Vector2(-3, 3));
        Host.Run(0.4f);
        Assert.True(level.dovat[0].transform.position == new Vector3(-3, -4, 0));
        Assert.Equal(0, level.countStep);

        for (int i = 0; i < 4; i++)
        {
            Assert.True(level.dovat[i].GetComponent<CircleCollider2D>().enabled);
            Host.Drag(At(level.dovat[i]), new Vector2(0, 0));
            Host.Run(8);
            Assert.Equal(i + 1, level.countStep);
            Assert.True(level.dovat[i + 1].GetComponent<CircleCollider2D>().enabled);
        }
        Assert.True(level.dovat[1].GetComponent<CocNuocLv2>().nuoc.GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.Contains("daptrung", level.dovat[3].GetComponent<Animator>().triggers);

        Host.Press(new Vector2(3, -4));
        Assert.False(holder.activeSelf);
        Host.DragTo(new Vector2(0, 0.6f));
        // The done effect shows between 5.3 and 5.6 seconds after the spoon is held on the bowl.
        Host.Run(5.3f);
        Assert.False(level.effectDone.activeSelf);
        Host.Run(0.3f);
        Assert.True(level.effectDone.activeSelf);
        Host.Release();
        // The finish timer is not running right after release; it starts within the next 1.1
        // seconds, together with the background.
        Assert.False(level.finishLevel.checkTime);
        Host.Run(1.1f);
        Assert.True(level.background.activeSelf);
        Assert.True(level.finishLevel.checkTime);
    }

    [Fact]
    public void HandStirringCountsOnlyWhileTheSpoonMoves()
    {
        Build();
        KhuayTayBoxLv2 stir = tip.AddComponent<KhuayTayBoxLv2>().Set("level", level).Set("bot", batter)
            .Set("currentPos", Obj("trail")).Set("target", new[] { Obj("flour in bowl") });
        level.dovat[4].GetComponent<CircleCollider2D>().enabled = true;
        Host.Press(new Vector2(3, -4));
        Host.DragTo(new Vector2(0, 0.6f));
        Host.Run(3);
        // Three seconds of holding the spoon still add less than half a second to the stir time.
        Assert.True(stir.time < 0.5f);
        // Each round moves the spoon 0.3 to the right and back; the loop stops once the done
        // effect shows, or after 12 rounds.
        for (int i = 0; i < 12 && !level.effectDone.activeSelf; i++)
        {
            Host.DragTo(new Vector2(0.3f, 0.6f), 15);
            Host.DragTo(new Vector2(0, 0.6f), 15);
        }
        Assert.InRange(stir.time, 5.5f, 5.6f);
        Host.Release();
        Host.Run(1.1f);
        Assert.True(level.finishLevel.checkTime);
    }
}
