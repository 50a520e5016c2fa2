/*
 * Builds the whole scene in code and supplies the objects and contacts a run needs later.
 * AddComponent runs Awake at once, so each static instance is set as soon as its component is
 * added. The fields assigned afterwards are in place before the first Engine.Frame runs Start.
 * Meteor turns a template into a prefab, Pickup makes a live energy pickup, and Touch sends
 * OnTriggerEnter2D to both sides as physics would.
 */
using UnityEngine;
using UnityEngine.UI;

// The game's scene, which Unity would load, built in code; prefabs are blank where art would be.
public static class Scene
{
    public static MapManager map;

    public static void Build()
    {
        // Clear resets the live list, pending destructions, time and mouse state, so calling Build
        // again, as each test does, starts from nothing.
        Engine.Clear();
        GameObject player = new GameObject("player");
        player.AddComponent<BoxCollider2D>();
        player.transform.position = new Vector3(0, -3, 0);

        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.player = player;
        game.liuxing = Meteor("liuxing");
        game.yunshi = Meteor("yunshi");

        UiManager ui = new GameObject("UiManager").AddComponent<UiManager>();
        ui.gamePanel = new GameObject("gamePanel");
        GamePanel panel = ui.gamePanel.AddComponent<GamePanel>();
        panel.energyGo = new GameObject("energy");
        panel.energyGo.AddComponent<Image>();
        panel.energyGo.AddComponent<jinggao>();
        panel.scoreText = new GameObject("score").AddComponent<Text>();
        ui.bgPanel = new GameObject("bgPanel");
        ui.bgPanel.AddComponent<BgPanel>();
        ui.bgPanel.AddComponent<Animation>();

        GameObject audio = new GameObject("AudioManager");
        audio.AddComponent<AudioSource>();
        // There is only one clip, so PlayAShot works with index 0 alone; any other index throws.
        audio.AddComponent<AudioManager>().clips = new[] { new AudioClip { name = "eat" } };

        PoolManager pool = new GameObject("PoolManager").AddComponent<PoolManager>();
        pool.grounds = new GameObject[5];
        // Named ground1 to ground5 to match PoolManager's 1-based GetObject index.
        for (int i = 0; i < 5; i++) pool.grounds[i] = Engine.Prefab(new GameObject("ground" + (i + 1)));
        pool.xsuili1 = Engine.Prefab(new GameObject("xsuili1"));
        pool.xsuili2 = Engine.Prefab(new GameObject("xsuili2"));

        new GameObject("RoleManager").AddComponent<RoleManager>().nowPlayer = player;
        map = new GameObject("MapManager").AddComponent<MapManager>();
        new GameObject("LineManager").AddComponent<LineManager>();
        GameObject star = new GameObject("star");
        star.AddComponent<SpriteRenderer>();
        star.AddComponent<SpritePulse>();
    }

    /// <summary>
    /// Both the liuxing and yunshi prefabs come from here and differ only in name; Engine.Prefab
    /// takes the template and its glow child out of the scene, so only clones run.
    /// </summary>
    static GameObject Meteor(string name)
    {
        GameObject meteor = new GameObject(name);
        meteor.AddComponent<Rigidbody2D>().gravityScale = 0;
        meteor.AddComponent<liuxing>();
        new GameObject("glow").transform.parent = meteor.transform;
        return Engine.Prefab(meteor);
    }

    // An energy pickup, of the first kind or the second.
    public static GameObject Pickup(bool one)
    {
        GameObject go = new GameObject("energy");
        // The object gets no collider, so touching it hands the other side a null Collider2D.
        if (one) go.AddComponent<EnergyPickupOne>(); else go.AddComponent<EnergyPickupTwo>();
        return go;
    }

    // What Unity's physics does when two objects meet: each side's OnTriggerEnter2D.
    public static void Touch(GameObject a, GameObject b)
    {
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }
}
