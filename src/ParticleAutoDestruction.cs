/*
 * Destroys its GameObject once every ParticleSystem found on it and its children at Start has
 * stopped.
 */
using UnityEngine;

public class ParticleAutoDestruction : MonoBehaviour
{
    ParticleSystem[] particleSystems;
    // Use this for initialization
    void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        bool isAllStopped = true;
        foreach (ParticleSystem ps in particleSystems)
        {
            if (ps.isStopped == false)
            {
                isAllStopped = false;
            }
        }
        // If no particle systems were found, the flag stays true and the object is destroyed on
        // the first Update.
        if (isAllStopped)
        {
            Destroy(gameObject);
        }
    }
}
