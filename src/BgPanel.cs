/*
 * Plays the Animation component on its own object.
 */
using UnityEngine;

public class BgPanel : MonoBehaviour
{
    //星星动画
    public void PlayXX()
    {
        GetComponent<Animation>().Play();
    }
}
