/*
 * Writes the score as text and fills the energy bar with energy / 30, so 15 energy fills half.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
    //能量条
    public GameObject energyGo;
    public Text scoreText;
    public void UpdateInfo(int score, float energy)
    {
        scoreText.text = score.ToString();
        energyGo.GetComponent<Image>().fillAmount = energy / 30;
    }
}
