using System;
using Moon.Data.Modifiers;
using UnityEngine;

namespace Moon.EffectsFramework
{
    /// <summary>
    /// Apply and Revert are empty, so Multiplier has no effect on a spawned particle system.
    /// </summary>
    [Serializable]
    [Name("Shape"), InspectorColor(0.5f, 1, 0, 0.7f)]
    public class MoonEffectShapeModifier : MoonEffectVariationModifier
    {
        public Vector3 Multiplier;

        public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
        {
        }

        public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
        {
        }
    }
}
