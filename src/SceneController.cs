/*
 * Menu script: Start labels the new-game and quit buttons, and public click handlers load scenes
 * by build index or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneController : MonoBehaviour
{
    public Button newGameButton;
    public Button quitGameButton;
    // Start is called before the first frame update
    void Start()
    {
        newGameButton.GetComponentInChildren<Text>().text = "New Game";
        quitGameButton.GetComponentInChildren<Text>().text = "Quit";
    }

    public void onClickNewGame()
    {
        Application.LoadLevel(1);
    }

    public void onClickHelp()
    {
        Application.LoadLevel(2);
    }

    public void onClickQuit()
    {
        // This has no effect when run inside the editor.
        Application.Quit();
    }

    public void onClickMainMenu()
    {
        Application.LoadLevel(0);
    }
}
