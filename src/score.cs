using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
    public Transform player;
    public Text skortext;

    // Update is called once per frame
    void Update()
    {
        // The score is the player's forward distance rounded to a whole number.
        skortext.text = player.position.z.ToString("0");
    }
}
