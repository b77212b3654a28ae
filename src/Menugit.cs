/*
 * Button handler that replaces the current scene with the scene named "menu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Menugit : MonoBehaviour
{
    public void menuac()
    {
        SceneManager.LoadScene("menu");

    }
}
