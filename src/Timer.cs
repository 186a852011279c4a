/*
 * Counts frame time toward a fixed total; UpdateAndTest should run once per frame, and Elapsed
 * gives progress clamped to 0..1, so 1 s of 4 s gives 0.25.
 */
using UnityEngine;

internal class Timer {

    private float _timeElapsed;
    private float _totalTime;

    public Timer(float timeToCountInSec)
    {
        _totalTime = timeToCountInSec;
    }

    public bool UpdateAndTest()
    {
        _timeElapsed += Time.deltaTime;
        return _timeElapsed >= _totalTime;
    }

    public float Elapsed
    {
        get { return Mathf.Clamp(_timeElapsed / _totalTime, 0f, 1f); }
    }
}
