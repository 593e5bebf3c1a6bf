/*
 * Click handler that loads the scene at build index zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneControllerHelp : MonoBehaviour
{
    public void onClickMainMenu()
    {
        Application.LoadLevel(0);
    }
}
