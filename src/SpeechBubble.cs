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
        // Copies the text into this bubble's own SO_SpeechText asset, so the shared asset's text
        // changes too.
        speechText.textToDisplay = speechSO.textToDisplay;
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
