using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SRDebugger.Internal
{
    public static class SRInstantiate
    {
        /// <summary>
        /// Allows instantiation of a prefab containing recursive references.
        /// i.e. a scroll rect (recursive references: Horizontal Scrollbar, Vertical Scrollbar)
        /// </summary>
        public static T Instantiate<T>(T prefab) where T : Component
        {
            // The call goes straight to Object.Instantiate. The result is the matching component
            // on the new unparented clone, not the prefab itself.
            return Object.Instantiate(prefab);
        }

        /// <summary>
        /// Allows instantiation of a prefab containing recursive references - T is recommended to be a prefab root.
        /// i.e. a scroll rect (recursive references: Horizontal Scrollbar, Vertical Scrollbar)
        /// </summary>
        public static GameObject Instantiate(GameObject prefab)
        {
            // The clone keeps the prefab's own transform values and has no parent.
            return Object.Instantiate(prefab);
        }

        public static T Instantiate<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
        {
            // Unlike the other overloads, this one places the clone at the given position and
            // rotation.
            return Object.Instantiate(prefab, position, rotation);
        }
    }
}
