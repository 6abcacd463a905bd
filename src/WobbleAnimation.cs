/*
 * Shakes a RectTransform each time it is enabled, with random jitter that shrinks every frame.
 * When disabled, it puts the object back at its enable-time position.
 */
using UnityEngine;
using System.Collections;

public class WobbleAnimation : MonoBehaviour
{

    private RectTransform _transform;
    [SerializeField]
    [Header("Wobble Size")]
    private float _wobbleSize = 1.0f;
    [SerializeField]
    [Header("Wobble Dampen")]
    private float _wobbleDampen = 0.9f;
    [Header("Wobble Min")]
    [SerializeField]
    private float _wobbleMin = 0.001f;
    private Coroutine _wobbleRoutine;
    private Vector3 _startPosition;

    private void OnEnable()
    {
        _transform = GetComponent<RectTransform>();
        _startPosition = _transform.localPosition;
        StartWobble();
    }

    private void OnDisable()
    {
        if (_wobbleRoutine != null)
        {
            StopCoroutine(_wobbleRoutine);
            _wobbleRoutine = null;
            // The routine field is not cleared when the loop ends on its own, so the position is
            // restored even after the wobble has finished.
            _transform.localPosition = _startPosition;
        }
    }

    private void StartWobble()
    {
        _wobbleRoutine = StartCoroutine(Wobble(_wobbleSize));
    }

    private IEnumerator Wobble(float size)
    {
        // Offsets add to the current position, so the jitter accumulates. With size 1, dampen 0.9
        // and min 0.001, the loop runs 66 frames, since 0.9^66 is about 0.00096. With a dampen of
        // 1 or more, it runs until the object is disabled.
        while (size > _wobbleMin)
        {
            size *= _wobbleDampen;
            var newPosition = _transform.localPosition;
            newPosition.x += Random.Range(-size, size);
            newPosition.y += Random.Range(-size, size);
            _transform.localPosition = newPosition;
            yield return null;
        }
    }

}
