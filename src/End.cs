/*
 * Finishes a level on trigger entry: hides the play UI, saves progress and shows the completion
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class End : MonoBehaviour
{
    public GameManager gamemanager;
    public GameObject joy;
    public GameObject skorpanel;

   void Start()
   {
   }

    private void OnTriggerEnter()
    {
        joy.SetActive(false);
        skorpanel.SetActive(false);
        PlayerPrefs.SetInt("bolum", Application.loadedLevel);
        gamemanager.CompleteLevel();
        // The scene name must parse as an integer; a scene named "3" writes key "4" as 1, which
        // unlocks that level's button.
        PlayerPrefs.SetInt((int.Parse(Application.loadedLevelName) + 1).ToString(), 1);

    }

}
