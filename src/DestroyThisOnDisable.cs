/*
 * Destroys its own game object whenever this component is disabled.
 */
using UnityEngine;

public class DestroyThisOnDisable : MonoBehaviour
{
    void OnDisable()
    {
        Destroy(gameObject);
    }
}
