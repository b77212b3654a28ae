/*
 * Quits the application; Application.Quit does nothing inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class QUIT : MonoBehaviour
{
    
    public void exit()
    {
        Application.Quit();
    }
}
