using TMPro;
using UnityEngine;

public class Bubble : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private SO_SpeechText speechText;

    // Start is called before the first frame update
    void Start()
    {
        text.text = speechText.textToDisplay;
    }
    public void setText(SO_SpeechText speechSO)
    {
        // Shows the given asset from now on; the bubble's own (maybe shared) asset stays as it is.
        speechText = speechSO;
        setMasterText();
    }

    private void setMasterText()
    {
        text.text = speechText.textToDisplay;
    }
}
public class SpeechBubble : Bubble
{
    
}
