/*
 * Destructible box whose death spawns a one-shot poof particle effect at its position, then
 * destroys the box.
 */
using UnityEngine;

public class BoxManager : Destructable
{
    [SerializeField] private ParticleSystem poofPrefab;

    public override void die()
    {
        //Destroy Box and trigger poof
        Debug.Log("Poof");
        var particle = Instantiate(poofPrefab);
        particle.transform.position = transform.position;
        particle.loop = false;
        particle.Play();

        Destroy(gameObject);
    }
}
