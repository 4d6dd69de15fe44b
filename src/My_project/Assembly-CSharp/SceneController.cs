using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public Sprite imagePause;
    public Sprite imagePlay;
    public Button pauseButton;
    bool isPause;
    public GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        // True means the game is running, so the next call pauses it.
        isPause = true;
    }
    //change scene method
    public void selectScene(string name)
    {
        SceneManager.LoadScene(name);
        Time.timeScale = 1;
    }
    //Toggle Pause or Resume method with gameObject status and scene scale
    public void pauseNResume()
    {
        if (isPause)
        {
            // Char also reads timeScale 0 and stops steering while the panel shows.
            Time.timeScale = 0;
            pauseButton.image.sprite = imagePlay;
            isPause = false;
            panel.SetActive(true);
        }
        else
        {
            Time.timeScale = 1;
            pauseButton.image.sprite = imagePause;
            isPause = true;
            panel.SetActive(false);
        }
    }
}
