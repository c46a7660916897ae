/*
 * Asset holding one block of multi-line text that bubbles display; created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SpeechText", menuName ="Scriptable Objects/Speech Text", order = 1)]
public class SO_SpeechText : ScriptableObject
{
    [TextArea]
    public string textToDisplay;
}
