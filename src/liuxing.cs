/*
 * Moves left 0.05 units per physics step and is destroyed after 10 seconds; touching "player"
 * calls GameManager.EndGame, while hitting "lineCol" stops it, removes its first child and lets
 * gravity pull it down.
 */
using UnityEngine;

public class liuxing : MonoBehaviour {
    private bool isLife = true;
	void Start () {
        
        Destroy(gameObject,10);
	}

    void FixedUpdate () {
        if(isLife){
            transform.Translate(new Vector2(-0.05f,0));
        }
	}

    private void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.name == "player" && isLife){
            GameManager.instance.EndGame();
        }else if(col.gameObject.name == "lineCol" && isLife){
            isLife = false;
            Destroy(transform.GetChild(0).gameObject);
            transform.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
