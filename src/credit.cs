/*
 * Button handler that loads the scene named "credit".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class credit : MonoBehaviour
{
    public void credits()
    {
        SceneManager.LoadScene("credit");
    }



}
