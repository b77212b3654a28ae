/*
 * Pushes the player forward on each physics step and steers with the A and D keys. It shows
 * game-over when the player falls below zero height and freezes forward motion past z 260.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public Rigidbody rb;
    public static int levelPassed;
    float forwardForce = 5000f;
    public float sidewaysForce = 500;
   
  


   void FixedUpdate()
   {
        // The force is scaled by deltaTime, which inside FixedUpdate is the fixed step, so at 0.02
        // s it adds 100 per step.
        rb.AddForce(0, 0, forwardForce * Time.deltaTime);
        if (Input.GetKey("d"))
        {
            rb.AddForce(sidewaysForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
        if (Input.GetKey("a"))
        {
            rb.AddForce(-sidewaysForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if (rb.position.y < 0f)
        {
            FindObjectOfType<PlayerColli>().gameoverpanel.SetActive(true);
            FindObjectOfType<PlayerColli>().joy.SetActive(false);
        }

        if (rb.position.z > 260f)
        {
            rb.constraints = RigidbodyConstraints.FreezePositionZ;
        }

    }
    public void levelgecis()
    {
        if (rb.position.z > 250f) levelPassed = 1;
    }

}
