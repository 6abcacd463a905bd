/*
 * Destroys its GameObject a set number of seconds after Start, 0.1 by default.
 */
using UnityEngine;
using System.Collections;

public class RemoveAfterSeconds : MonoBehaviour
{

    [SerializeField]
    private float seconds = 0.1f;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }

}
