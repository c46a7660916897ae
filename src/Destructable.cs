/*
 * Base for destroyable objects: die destroys the object, and subclasses override it to add
 * effects.
 */
using UnityEngine;

public class Destructable : MonoBehaviour
{
    public virtual void die()
    {
        Destroy(gameObject);
    }
    
    
}
