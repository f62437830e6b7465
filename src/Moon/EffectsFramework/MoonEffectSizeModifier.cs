using System;
using Moon.Data.Modifiers;
using UnityEngine;

namespace Moon.EffectsFramework
{
    [Serializable]
    [Name("Size"), InspectorColor(0, 1, 0, 0.7f)]
    public class MoonEffectSizeModifier : MoonEffectVariationModifier
    {
        public float Multiplier;

        /// <summary>
        /// Records each particle system's first state before scaling, so the handle can restore it
        /// later.
        /// </summary>
        public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
        {
            var parts = input.GetAllComponentsOfType<ParticleSystem>();
            for (int index = 0; index < parts.Count; index++)
            {
                var part = (ParticleSystem)parts[index];
                // Each part index gets its own key from CreateName, so repeated entries for one
                // system do not overwrite each other.
                for (int i = 0; i < MoonEffectModifierUtility.PartCount(part); i++)
                {
                    revertHandle.RefInitialState[MoonEffectModifierUtility.CreateName(part, i)] =
                        MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(part);
                    // startSize is a struct copy; the scaled curve only takes effect once assigned
                    // back through main. Example: multiplier 2 with Multiplier 1.5 gives 3.
                    var value = part.main.startSize;
                    value.multiplier *= Multiplier;
                    var main = part.main;
                    main.startSize = value;
                }
            }
        }

        public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
        {
        }
    }
}
