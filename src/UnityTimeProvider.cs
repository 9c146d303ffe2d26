using System;
using UnityEngine;

/// <summary>
/// The clock comes from DateTime, frame time and time scale from Unity's Time.
/// </summary>
public class UnityTimeProvider : ITimeProvider
{
    public DateTime Now => DateTime.Now;

    public DateTime UtcNow => DateTime.UtcNow;

    public float DeltaTime => Time.deltaTime;

    public float TimeScale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
