/*
 * Button handler that always loads the scene named "11".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class gec : MonoBehaviour
{
    
     public void gecis()
    {
        SceneManager.LoadScene("11");
    }
   
}
