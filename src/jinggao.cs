/*
 * Flashes a UI Image as an alarm while isAlarmActive is set from outside, tinting it red-orange
 * and pulsing its alpha between just under 0.1 and 1 each physics step; after three fades it
 * switches itself off and restores white.
 */
using UnityEngine;
using UnityEngine.UI;

public class jinggao : MonoBehaviour {
    private Image spr;
    private bool isHuxi = false;
    public bool isAlarmActive = false;
    private int jishu = 0;
    private float min = 0.1f;
    private float speed = 0.02f;
    void Start () {
        spr = transform.GetComponent<Image>();
    }
    void FixedUpdate () {
		if(isAlarmActive){
            // Resets the tint every step but keeps the current alpha, so the pulse carries on.
            spr.color = new Color(1, 0.2f, 0, spr.color.a) ;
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
                    jishu++;
                }
            }
        }else{
            spr.color = new Color(1, 1,1) ;
        }
        if(jishu>=3){
            isAlarmActive = false;
            spr.color = new Color(1, 1,1) ;
            jishu = 0;
        }
	}
}
