/*
 * Attribute holding a display name string, set once in the constructor.
 */
using System;

namespace Moon.EffectsFramework
{
    public class NameAttribute : Attribute
    {
        private readonly string m_name;

        public string Name => m_name;

        public NameAttribute(string name)
        {
            m_name = name;
        }
    }
}
