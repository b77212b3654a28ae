/*
 * Drives an on-screen stick. Pointer down and drag turn the touch point in the background image
 * into a horizontal input of length at most 1 and place the knob to match. Update moves kup by
 * that input each frame, and releasing the pointer zeroes both.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {

    Image JoyArka;
    Image Joystick;
    Vector3 inputVector;

    public GameObject kup;

    void Start()
    {
        JoyArka = GetComponent<Image>();
        Joystick = transform.GetChild(0).GetComponent<Image>();
    }

    public void OnDrag(PointerEventData ped)
    {

        Vector2 pos = Vector2.zero;

        if ( RectTransformUtility.ScreenPointToLocalPointInRectangle(JoyArka.rectTransform, ped.position, ped.enterEventCamera, out pos))
        {
            pos.x = (pos.x / JoyArka.rectTransform.sizeDelta.x);
            pos.y = (pos.y / JoyArka.rectTransform.sizeDelta.y);

            // Only x is used; with a centred pivot, a touch at the background edge gives 0.5 after
            // division, which doubles to 1.
            inputVector = new Vector3(pos.x * 2, 0 * pos.y, 0);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized: inputVector;
            Joystick.rectTransform.anchoredPosition = new Vector3(inputVector.x * Joystick.rectTransform.sizeDelta.x / 2, inputVector.y * Joystick.rectTransform.sizeDelta.y / 2);

        }
     }
     public void OnPointerUp(PointerEventData ped)
     {
        inputVector = Vector3.zero;
        Joystick.rectTransform.anchoredPosition = Vector3.zero;

     }
    public void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    private void Update()
    {
        // At full deflection this moves kup 10 units per second.
        kup.transform.position += inputVector * Time.deltaTime * 10;
    }
    
    
}
