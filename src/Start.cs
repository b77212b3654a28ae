/*
 * Loads the next scene in build order, for example index 0 to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Start : MonoBehaviour
{
   public void StartGame()
   {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
   }

}
