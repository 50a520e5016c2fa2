/*
 * Holds shared run state: energy, score, the scores that bring the next meteor and meteorite,
 * their prefabs and the player. EndGame freezes time by zeroing Time.timeScale.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    //能量 上限30
    public float energy = 30;
    public int score;
    //下一颗流星、陨石出现的分数
    public int isLiuxing = 20;
    public int isyunshi = 40;
    public GameObject liuxing;
    public GameObject yunshi;
    public GameObject player;
    public List<GameObject> lXList;
    private void Awake()
    {
        instance = this;
    }
    //游戏结束
    public void EndGame()
    {
        Time.timeScale = 0;
    }
}
