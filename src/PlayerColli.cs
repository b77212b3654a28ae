/*
 * On hitting an object named exactly "Cube", stops movement by disabling the Player component,
 * shows the game-over panel and hides the joystick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerColli : MonoBehaviour
{
    public Player movement;
    public GameManager gameManager;
    public GameObject gameoverpanel;
    public GameObject joy;
    void OnCollisionEnter(Collision obj)
    {
        if (obj.collider.name == "Cube")
        {
            movement.enabled = false;
            gameoverpanel.SetActive(true);
            joy.SetActive(false);
        }

        

    }
}
