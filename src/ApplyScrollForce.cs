/*
 * Pushes a ScrollRect by adding a fixed velocity along one axis, for buttons to call. Each method
 * first moves a position that sits at its own end of the range one hundredth back inside. It then
 * adds or subtracts force on the matching velocity axis, so repeated calls stack on the motion
 * already there.
 */
using UnityEngine;

using UnityEngine.UI;

public class ApplyScrollForce : MonoBehaviour
{
    private ScrollRect scrollRect;
    public float force = 500f;

    void Start()
    {
        // The ScrollRect must be on this same GameObject, and the scroll methods rely on Start
        // having found it.
        scrollRect = gameObject.GetComponent<ScrollRect>();
    }

    public void ScrollLeft()
    {
        // With force 500, a ScrollLeft call at position 1 first sets 0.99, then raises the x
        // velocity by 500.
        if (scrollRect.horizontalNormalizedPosition >= 1)
            scrollRect.horizontalNormalizedPosition = 0.99f;

        scrollRect.velocity = scrollRect.velocity + new Vector2(force, 0);
    }

    public void ScrollRight()
    {
        if (scrollRect.horizontalNormalizedPosition <= 0)
            scrollRect.horizontalNormalizedPosition = 0.01f;

        scrollRect.velocity = scrollRect.velocity - new Vector2(force, 0);
    }

    public void ScrollUp()
    {
        if (scrollRect.verticalNormalizedPosition <= 0)
            scrollRect.verticalNormalizedPosition = 0.01f;

        scrollRect.velocity = scrollRect.velocity - new Vector2(0, force);
    }

    public void ScrollDown()
    {
        if (scrollRect.verticalNormalizedPosition >= 1)
            scrollRect.verticalNormalizedPosition = 0.99f;

        scrollRect.velocity = scrollRect.velocity + new Vector2(0, force);
    }
}
