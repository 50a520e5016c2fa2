/*
 * Checks the game scripts on a fresh copy of the example scene for each test. Each test steps
 * Engine.Frame by hand and drives the mouse through Input and contacts through Scene.Touch. xUnit
 * makes a new instance per test and runs one class's tests one after another, which the static
 * scene state needs. The properties look their objects up again on each use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scene frame by frame.
public class GameTests
{
    GameManager game => GameManager.instance;
    GamePanel panel => UiManager.instance.gamePanel.GetComponent<GamePanel>();
    Image bar => panel.energyGo.GetComponent<Image>();
    LineRenderer line => GameObject.Find("line").GetComponent<LineRenderer>();
    GameObject lineCol => GameObject.Find("lineCol");

    public GameTests()
    {
        // A fixed seed makes any use of Random repeat from run to run, and the frame runs every
        // Start before the test body.
        Random.InitState(1);
        Scene.Build();
        Engine.Frame();
    }

    /// <summary>
    /// GetMouseButtonDown and Up compare with the previous frame, so a new press needs a released
    /// frame before it.
    /// </summary>
    static void Mouse(float x, float y, bool held)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Engine.Frame();
    }

    GameObject Pickup(bool one, GameObject by)
    {
        GameObject go = Scene.Pickup(one);
        Scene.Touch(go, by);
        return go;
    }

    [Fact]
    public void AlarmFlashesThreeTimesThenClears()
    {
        jinggao alarm = panel.energyGo.GetComponent<jinggao>();
        alarm.isAlarmActive = true;
        int turns = 0;
        // A turn counts when alpha rises after falling, once per fade and return; the cap of 9
        // ends the loop if the alarm never clears.
        for (float last = 1, fall = 1; alarm.isAlarmActive && turns < 9; last = bar.color.a)
        {
            Engine.Frame();
            if (alarm.isAlarmActive) Assert.Equal((1f, 0.2f, 0f), (bar.color.r, bar.color.g, bar.color.b));
            if (fall > 0 && bar.color.a > last) turns++;
            fall = last - bar.color.a;
        }
        Assert.Equal((3, new Color(1, 1, 1)), (turns, bar.color));
    }

    [Fact]
    public void SpritePulsesBetweenSixTenthsAndOne()
    {
        SpriteRenderer star = GameObject.Find("star").GetComponent<SpriteRenderer>();
        var a = Enumerable.Range(0, 200).Select(i => { Engine.Frame(); return star.color.a; }).ToList();
        // low is the first alpha under 0.6 and high the next one at 1 or more; the asserts allow
        // 0.03 of overshoot and want the direction to turn at each.
        int low = a.FindIndex(x => x < 0.6f), high = a.FindIndex(low, x => x >= 1);
        Assert.True(a[low] >= 0.57f && a[low + 1] > a[low] && a[high] <= 1.03f && a[high + 1] < a[high]);
    }

    /// <summary>
    /// (2,0) to (5,4) is a 3-4-5 triangle, giving length 5, midpoint (3.5, 2) and angle atan(4/3) ≈
    /// 53.13°; flipping the rise gives -53.13°.
    /// </summary>
    [Theory]
    [InlineData(2, 0, 5, 4, 53.13f)]
    [InlineData(2, 4, 5, 0, -53.13f)]
    public void DrawingAndResettingALine(float x0, float y0, float x1, float y1, float angle)
    {
        Mouse(x0, y0, true);
        Mouse(x1, y1, true);
        Mouse(x1, y1, false);
        Assert.Equal((new Vector3(x0, y0, 1), new Vector3(x1, y1, 1)), (line.GetPosition(0), line.GetPosition(1)));
        Assert.Equal((new Vector2(5, 0.15f), new Vector3(3.5f, 2, 1)), (lineCol.GetComponent<BoxCollider2D>().size, lineCol.transform.position));
        Assert.Equal(angle, lineCol.transform.rotation.eulerAngles.z, 0.01f);
        // A line of length 5 takes energy from 30 to 20 and leaves the score at 0.
        Assert.Equal((20, "0", 20f / 30), (game.energy, panel.scoreText.text, bar.fillAmount));
        LineManager.instance.InitLine();
        Assert.Equal((new Vector3(0, 0, 1), new Vector3(0, 0, 1)), (line.GetPosition(0), line.GetPosition(1)));
        Assert.Equal(default(Vector2), lineCol.GetComponent<BoxCollider2D>().size);
    }

    [Fact]
    public void NoEnergyDrawsNothingAndOverdrawingDrainsIt()
    {
        game.energy = 0;
        Mouse(2, 0, true);
        Assert.Equal(Vector3.zero, line.GetPosition(0));
        game.energy = 30;
        Mouse(0, 0, false);
        Mouse(0, 0, true);
        // A 20-unit drag with 30 energy stops at x 15, where the energy is spent.
        Mouse(20, 0, true);
        Assert.Equal((0, 0f, new Vector3(15, 0, 1)), (game.energy, bar.fillAmount, line.GetPosition(1)));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CollectingEnergy(bool one)
    {
        // Touching the line collider must not collect the pickup; the player's touch does.
        GameObject pickup = Pickup(one, lineCol);
        Assert.True(game.score == 0 && pickup.activeSelf);
        game.energy = 29.5f;
        Scene.Touch(pickup, game.player);
        Assert.Equal((1, 30f, "1", 1f), (game.score, game.energy, panel.scoreText.text, bar.fillAmount));
        Assert.NotNull(GameObject.Find(one ? "xsuili1(Clone)" : "xsuili2(Clone)"));
        Assert.True(UiManager.instance.bgPanel.GetComponent<Animation>().isPlaying && !pickup.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MeteorWavesComeAtTwentyAndForty(bool one)
    {
        // 19 plus one pickup reaches isLiuxing's 20, and 39 plus one reaches isyunshi's 40; both
        // thresholds then move up by 40.
        game.score = 19;
        Pickup(one, game.player);
        Assert.Equal(new Vector3(20, -3, 0), GameObject.Find("liuxing(Clone)").transform.position);
        game.score = 39;
        Pickup(one, game.player);
        Assert.Equal(new Vector3(15, 9, 0), GameObject.Find("yunshi(Clone)").transform.position);
        Assert.Equal((true, 60, 80), (panel.energyGo.GetComponent<jinggao>().isAlarmActive, game.isLiuxing, game.isyunshi));
    }

    [Fact]
    public void MeteorFliesUntilStoppedAndEndsTheGameOnThePlayer()
    {
        // One frame takes the meteor from 10 to 9.95; once the line stops it, touching the player
        // must not end the game.
        GameObject meteor = Object.Instantiate(game.liuxing, new Vector3(10, -3, 0), Quaternion.identity);
        Engine.Frame();
        Scene.Touch(meteor, lineCol);
        Scene.Touch(meteor, game.player);
        // At 0.02 s a frame, 490 frames is 9.8 s and the stopped meteor remains; 20 more frames
        // pass 10 s and it is gone.
        for (int i = 0; i < 490; i++) Engine.Frame();
        Assert.Equal((9.95f, 0, 1f, 1f), (meteor.transform.position.x, meteor.transform.childCount, meteor.GetComponent<Rigidbody2D>().gravityScale, Time.timeScale));
        for (int i = 0; i < 20; i++) Engine.Frame();
        Assert.False(meteor);
        Scene.Touch(Object.Instantiate(game.liuxing, Vector3.zero, Quaternion.identity), game.player);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GroundIsLaidEndlesslyFromPooledTiles()
    {
        var oldest = Scene.map.currentMap;
        // The first chunk is five tiles 3 apart, starting at x 0, at y -5.
        Assert.Equal(new[] { "0 -5", "3 -5", "6 -5", "9 -5", "12 -5" }, oldest.Select(t => t.transform.position.x + " " + t.transform.position.y));
        Assert.All(oldest, t => Assert.Matches(@"^ground[1-5]\(Clone\)$", t.name));
        foreach (float x in new[] { 1f, 16, 31 })
        {
            game.player.transform.position = new Vector3(x, -3, 0);
            Engine.Frame();
        }
        Assert.Equal(45, Scene.map.laterMap[0].transform.position.x);
        // Tiles of the first chunk not in the newest chunk are inactive, yet some come back
        // through the pool.
        Assert.All(oldest.Except(Scene.map.laterMap), t => Assert.False(t.activeSelf));
        Assert.Contains(Scene.map.laterMap, oldest.Contains);
        Assert.Contains(Scene.map.laterMap, t => t.name != "ground1(Clone)");
    }
}
