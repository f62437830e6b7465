/*
 * Attribute carrying an RGBA color given as four floats.
 */
using System;
using UnityEngine;

namespace Moon.EffectsFramework
{
    public class InspectorColorAttribute : Attribute
    {
        public float r;

        public float g;

        public float b;

        public float a;

        private Color m_color;

        public Color Color => m_color;

        public InspectorColorAttribute(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
            // The Color is built once here, so later edits to r, g, b or a do not change it.
            m_color = new Color(r, g, b, a);
        }
    }
}
