/*
 * Spawns a copy of the sound effect prefab at this object's position every time the object is
 * enabled.
 */
using UnityEngine;

public class CreateAudioSound : MonoBehaviour
{
    [SerializeField]
    GameObject soundEffect;
    void OnEnable()
    {
        GameObject sfx = Instantiate(soundEffect);
        sfx.transform.position = this.transform.position;
    }

}
