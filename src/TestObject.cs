/*
 * Holds a single public selection flag for the Inspector or other scripts.
 */
using UnityEngine;

public class TestObject : MonoBehaviour
{
    public bool IsSelected = false;
}
