using System;
using UnityEngine;

namespace Moon.Core
{
    /// <summary>
    /// A serialized reference to a scene object, read as the type it is used as. Id is the instance id
    /// of the object held, 0 when it holds none.
    /// </summary>
    [Serializable]
    public struct MoonReference<T> where T : class
    {
        [SerializeField]
        private T m_value;

        public MoonReference(T value)
        {
            m_value = value;
        }

        public T Value => m_value;

        public bool HasValue => m_value != null;

        public int Id => m_value is UnityEngine.Object target ? target.GetInstanceID() : 0;
    }
}
