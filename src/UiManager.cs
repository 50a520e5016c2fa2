/*
 * Shares the game and background panels through a static instance.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject gamePanel;
    public GameObject bgPanel;
    private void Awake()
    {
        instance = this;
    }
}
