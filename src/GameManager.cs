/*
 * Scene-flow helper: EndGame and EndGame2 schedule one delayed reload of the active scene, and the
 * other methods show panels or open the levels scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// This flag is shared, so whichever EndGame variant runs first sets the delay, and later calls
    /// do nothing.
    /// </summary>
    bool gameHasEnded = false;
    public GameObject completelevel;
    public float restartDelay = 1f;
    public GameObject gameoverpanel;
    public float restartDelay2 = 0.5f;

    public void EndGame()
    {
        
        if (gameHasEnded == false)
        {
            gameHasEnded = true;
            Debug.Log("gg");
            // Invoke finds Restart by its name, so renaming that method silently stops the reload.
            Invoke("Restart", restartDelay);
        }
    }

    public void EndGame2()
    {

        if (gameHasEnded == false)
        {
            gameHasEnded = true;
            Debug.Log("gg");
            Invoke("Restart", restartDelay2);
        }
    }

    public void Levelsmenu()
    {
        SceneManager.LoadScene("levels");
    }

    public void CompleteLevel()
    {
        completelevel.SetActive(true);
    }

    public void GameOver()
    {
        gameoverpanel.SetActive(true);
    }

    void Restart()
    {
        // Reloads the active scene by name, which resets every field including the gameHasEnded
        // latch.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

   

}
