/*
 * Button handler that loads the "levels" scene, the same as GameManager.Levelsmenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelmenu : MonoBehaviour
{
    public void LevelMenu()
    {
        SceneManager.LoadScene("levels");

    }
}
