/*
 * Switches between two panels: each call hides one panel and shows the other, panel1sag going to
 * panel2 and panel2sol going back.
 */
using UnityEngine.UI;
using UnityEngine;

public class panelkontrol : MonoBehaviour
{
    public GameObject panel1;
    public GameObject panel2;


    public void panel1sag()
    {

        panel1.SetActive(false);

        panel2.SetActive(true);

    }
    public void panel2sol()
    {

        panel2.SetActive(false);

        panel1.SetActive(true);

    }



}
