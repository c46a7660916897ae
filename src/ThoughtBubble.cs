/*
 * Bubble variant that starts a coroutine on every enable; the coroutine only logs a message and
 * waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ThoughtBubble : Bubble
{
    void OnEnable()
    {
        StartCoroutine(fadeIn());
    }

    IEnumerator fadeIn()
    {
        Debug.Log("fade in");
        yield return null;
    }
}
