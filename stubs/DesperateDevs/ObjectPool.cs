// Working replacement for DesperateDevs: Utils.ObjectPool<T>, a stack of reusable objects.
using System;
using System.Collections.Generic;

namespace DesperateDevs.Utils
{
    /// <summary>Get hands out a pushed object (last in, first out) or makes a new one; Push resets the object and keeps it.</summary>
    public class ObjectPool<T>
    {
        readonly Func<T> _factoryMethod;
        readonly Action<T> _resetMethod;
        readonly Stack<T> _objects = new Stack<T>();

        public ObjectPool(Func<T> factoryMethod, Action<T> resetMethod = null)
        {
            _factoryMethod = factoryMethod;
            _resetMethod = resetMethod;
        }

        public T Get() { return _objects.Count > 0 ? _objects.Pop() : _factoryMethod(); }

        public void Push(T obj)
        {
            if (_resetMethod != null) _resetMethod(obj);
            _objects.Push(obj);
        }
    }
}
