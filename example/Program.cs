/*
 * Plays the built scene as a scripted run, moving the player and mouse by hand and printing what
 * happens. The player walks to x 31 and collects twenty pickups to bring on a meteor. A line is
 * drawn in front of the meteor and the run waits for it to vanish. Twenty more pickups follow, and
 * a second meteor reaches the player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays a short run frame by frame, doing the host's part: moving the player, the mouse, the contacts.
Scene.Build();
GameObject player = GameManager.instance.player;
GamePanel panel = UiManager.instance.gamePanel.GetComponent<GamePanel>();
// Every tile printed so far; HashSet.Add returns false for a tile already here, which marks pooled
// tiles that come back as reused.
HashSet<GameObject> laid = new HashSet<GameObject>();
int chunks = 0;

void Say(string line) => System.Console.WriteLine(line);

void Frame(float run)
{
    player.transform.Translate(new Vector3(run, 0, 0));
    Engine.Frame();
    // Each rise of sceneValue past the chunks already printed prints the first non-empty list
    // among laterMap, nextMap and currentMap, in that order.
    for (; chunks < Scene.map.sceneValue; chunks++)
    {
        List<GameObject> chunk = new[] { Scene.map.laterMap, Scene.map.nextMap, Scene.map.currentMap }.First(m => m.Count > 0);
        Say($"chunk {chunks + 1}: " + string.Join(", ", chunk.Select(t => $"{t.name} at {t.transform.position}{(laid.Add(t) ? "" : " reused")}")));
    }
}

// Multiplying the fill by 30 undoes GamePanel's energy / 30, so a fill of 0.6667 prints 20.
void Panel(string what) => Say($"{what}: score {panel.scoreText.text}, energy {panel.energyGo.GetComponent<Image>().fillAmount * 30:0.##}");

void Pickups()
{
    for (int i = 0; i < 20; i++)
    {
        // Even i gives EnergyPickupOne and odd i EnergyPickupTwo, so the kinds alternate.
        GameObject pickup = Scene.Pickup(i % 2 == 0);
        Scene.Touch(pickup, player);
        Panel($"{pickup.GetComponent<MonoBehaviour>().GetType().Name} {(pickup.activeSelf ? "left" : "taken")}");
        Frame(0.25f);
    }
}

void Meteor(GameObject m) => Say($"meteor at {m.transform.position}, {m.transform.childCount} child, gravity {m.GetComponent<Rigidbody2D>().gravityScale}");

Frame(0);
while (player.transform.position.x < 31) Frame(0.25f);
Pickups();
// Find returns the first match in the engine's live list, which is the oldest meteor clone.
GameObject first = GameObject.Find("liuxing(Clone)");
Meteor(first);

Vector3 at = first.transform.position;
// Going by the line tests, mouse points land as world points, so the drag runs from 2 below to 2
// above the meteor, one unit to its left.
Input.mousePosition = new Vector3(at.x - 1, at.y - 2, 0);
Input.mouseHeld = true;
// Press, drag and release each take their own frame, because button Down and Up compare with the
// held state of the frame before.
Frame(0);
Input.mousePosition = new Vector3(at.x - 1, at.y + 2, 0);
Frame(0);
Input.mouseHeld = false;
Frame(0);
GameObject lineCol = GameObject.Find("lineCol");
LineRenderer line = GameObject.Find("line").GetComponent<LineRenderer>();
Say($"line {line.GetPosition(0)} to {line.GetPosition(1)}, collider {lineCol.GetComponent<BoxCollider2D>().size.x} long at {lineCol.transform.position}, {lineCol.transform.rotation.eulerAngles.z:0.##} degrees");
Panel("line drawn");

while (first.transform.position.x > lineCol.transform.position.x) Frame(0.25f);
Scene.Touch(first, lineCol);
Say("the meteor meets the line");
Meteor(first);
while (first) Frame(0.25f);
Say($"10 s later it is gone; player at {player.transform.position}");

Pickups();
GameObject second = GameObject.Find("liuxing(Clone)");
Say($"meteorite at {GameObject.Find("yunshi(Clone)").transform.position}, alarm on: {panel.energyGo.GetComponent<jinggao>().isAlarmActive}");
Meteor(second);
while (second.transform.position.x > player.transform.position.x + 0.5f) Frame(0.25f);
Scene.Touch(second, player);
Say($"a meteor meets the player: game over, Time.timeScale = {Time.timeScale}");
