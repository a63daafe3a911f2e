using UnityEngine;

/// <summary>
/// On the mini game's PanelGlavni; Character sends it GameOver.
/// </summary>
public class MainManager1 : MonoBehaviour
{
    public static bool deadDonut;
    public static bool DalJeProso;

    public GameObject gameOverPanel;

    void Start()
    {
        // A new game. Character stopped time at the last game over.
        deadDonut = false;
        Time.timeScale = 1;
    }

    public void GameOver()
    {
        deadDonut = true;
        gameOverPanel.SetActive(true);
        Debug.Log("Game over");
    }
}
