/*
 * Makes a SpriteRenderer breathe by lowering its alpha until it drops below 0.6, then raising it
 * back to 1, one step per frame.
 */
using UnityEngine;

public class SpritePulse : MonoBehaviour {
    private SpriteRenderer spr;
    private bool isHuxi = false;
    private float min = 0.6f;
    private float speed = 0.01f;
    void Start () {
        spr = transform.GetComponent<SpriteRenderer>();
    }

    void Update () {
        // A new step between 0.01 and 0.03 is drawn every frame, so each pulse takes an uneven
        // time.
        speed = Random.Range(0.01f,0.03f);
         if (isHuxi)
        {
            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, spr.color.a + speed);           
            if (spr.color.a >= 1)
            {
                isHuxi = false;
            }
        }
        else
        {
            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, spr.color.a - speed);
            if (spr.color.a < min)
            {
                isHuxi = true;
            }
        }
	}
}
