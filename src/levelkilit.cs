using UnityEngine;
using UnityEngine.UI;

public class levelkilit : MonoBehaviour
{
    public Button[] butonlar;
    // Start is called before the first frame update
    
    void Start()
    {
        
        
    }
       
    public void Bolumac(string bolum_ad)
    {

        

        // Loads a level by name through the older Application API.
        Application.LoadLevel(bolum_ad);
    }

}
