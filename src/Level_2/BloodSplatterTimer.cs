/*
 * Destroys its own game object once timeToWait seconds have passed, using a coroutine started in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class BloodSplatterTimer : MonoBehaviour
{
    public float timeToWait;

    void Start()
    {
        StartCoroutine(DoomTimer());
    }

    IEnumerator DoomTimer()
    {
        yield return new WaitForSeconds(timeToWait);
        Destroy(gameObject);
    }
}
