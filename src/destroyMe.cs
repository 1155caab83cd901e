/*
 * Destroys its GameObject once deathtimer seconds of frame time have passed since it began
 * updating.
 */
using UnityEngine;

public class destroyMe : MonoBehaviour
{

    public float deathtimer = 10;
    private float timer = 0;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= deathtimer)
        {
            Destroy(gameObject);
        }
    }
}
