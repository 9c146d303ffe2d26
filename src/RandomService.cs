/*
 * Wraps a seeded System.Random. The same seed always yields the same sequence.
 */
using System;
using System.Collections.Generic;

public class RandomService
{
    /// <summary>
    /// App and View are separate static slots, so they can keep independent sequences.
    /// </summary>
    public static RandomService App;
    public static RandomService View;
    
    private readonly Random _random;

    public RandomService(int seed) => _random = new Random(seed);
    
    /// <summary>
    /// Float falls in [0,1), so a chance of 0.25 succeeds about a quarter of the time. A chance of
    /// 0 or less never succeeds, and 1 or more always does.
    /// </summary>
    public virtual bool Bool(float chance) => Float() < chance;
    public virtual int Int() => _random.Next();
    public virtual int Int(int maxValue) => _random.Next(maxValue);
    public virtual int Int(int minValue, int maxValue) => _random.Next(minValue, maxValue);
    public virtual float Float() => (float) _random.NextDouble();
    /// <summary>
    /// With min 2, max 6 and Float 0.5, this gives 4.
    /// </summary>
    public virtual float Float(float minValue, float maxValue) => minValue + (maxValue - minValue) * Float();

    /// <summary>
    /// The upper bound is exclusive. An empty list picks index 0, and the indexer throws.
    /// </summary>
    public virtual T Element<T>(IList<T> elements) => elements[Int(0, elements.Count)];
}
