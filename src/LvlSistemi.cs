using UnityEngine;
using UnityEngine.UI;

public class LvlSistemi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Button objects are named after their level number; level "1" is always open, and the
        // others open only when their PlayerPrefs key is nonzero.
        if (gameObject.name == "1") GetComponent<Button>().interactable = true;
        else if (PlayerPrefs.GetInt(gameObject.name) == 0) GetComponent<Button>().interactable = false;
        else GetComponent<Button>().interactable = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
