/*
 * Each call applies startingState to the object, then inverts it, alternating.
 */
using UnityEngine;

public class UI_EnableDisable : MonoBehaviour
{
    [SerializeField] private bool startingState;

    public void changeState(GameObject gO)
    {
        gO.SetActive(startingState);
        startingState = !startingState;
    }
}
