/*
 * Gives the same energy, score, sound and background reaction as EnergyPickupOne and uses the same
 * isLiuxing and isyunshi thresholds, but spawns xsuili2 as its effect.
 */
using UnityEngine;

public class EnergyPickupTwo : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.name == "player"){
             GameManager.instance.energy++;
            // Energy is capped at 30 after the increment.
            if(GameManager.instance.energy >= 30){
                GameManager.instance.energy = 30;
            }
            AudioManager.instance.PlayAShot(0);
            GameManager.instance.score++;
            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score,GameManager.instance.energy);
            GameObject.Instantiate(PoolManager.instance.xsuili2,   new Vector3(transform.position.x - 1,transform.position.y-0.5f,transform.position.z),Quaternion.identity);
            UiManager.instance.bgPanel.transform.GetComponent<BgPanel>().PlayXX();
            
            // Unlike the yunshi branch, the liuxing spawned here is not kept, so it never enters
            // lXList.
            if(GameManager.instance.score >= GameManager.instance.isLiuxing){
                GameManager.instance.isLiuxing = GameManager.instance.isLiuxing+20;
                GameObject.Instantiate(GameManager.instance.liuxing,new Vector3(GameManager.instance.player.transform.position.x + 20,GameManager.instance.player.transform.position.y,0),Quaternion.identity);
            }
            // Both pickup kinds advance the same GameManager thresholds; with isyunshi at 40,
            // score 40 raises it to 80 and starts the alarm.
            if(GameManager.instance.score>= GameManager.instance.isyunshi){
                UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().energyGo.GetComponent<jinggao>().isAlarmActive = true;
                GameManager.instance.isyunshi = GameManager.instance.isyunshi+40;
                GameObject go = GameObject.Instantiate(GameManager.instance.yunshi,new Vector3(GameManager.instance.player.transform.position.x + 15,GameManager.instance.player.transform.position.y+12,0),Quaternion.identity);
                GameManager.instance.lXList.Add(go);
            }
            // Deactivated, not destroyed.
            gameObject.SetActive(false);
        }
    }
}
