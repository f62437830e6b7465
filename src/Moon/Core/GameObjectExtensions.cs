using System;
using UnityEngine;

namespace Moon.Core
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Fails, with no component, where the object already has a component of that type.
        /// </summary>
        public static bool TryAddComponent(this GameObject gameObject, Type type, out Component component)
        {
            if (gameObject.GetComponent(type) != null)
            {
                component = null;
                return false;
            }

            component = gameObject.AddComponent(type);
            return true;
        }
    }
}
