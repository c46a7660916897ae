/*
 * Eases a UI element each frame toward this object's screen position.
 */
using UnityEngine;

public class UI_ClampToWorldSpace : MonoBehaviour
{
    [SerializeField] private RectTransform ui_Component;
    private float damping = 10;
    // Update is called once per frame
    void Update()
    {
        Vector3 screenPosition  = Camera.main.WorldToScreenPoint(transform.position);
        try
        {
            // At 60 fps, t = 10/60: each frame closes about a sixth of the remaining gap.
            Vector3 position =  Vector3.Lerp(ui_Component.transform.position, screenPosition, Time.deltaTime * damping);
            ui_Component.transform.position = position;
        }
        catch
        {
           
        }
    }
}
