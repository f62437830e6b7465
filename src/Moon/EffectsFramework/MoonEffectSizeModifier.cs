/*
 * Variation modifier that multiplies the start size of each particle system under an effect,
 * recording its state first, and restores it on revert.
 */
using System;
using UnityEngine;

namespace Moon.EffectsFramework
{
    [Serializable]
    [Name("Size"), InspectorColor(0, 1, 0, 0.7f)]
    public class MoonEffectSizeModifier : MoonEffectVariationModifier
    {
        public float Multiplier;

        public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
        {
            var parts = input.GetAllComponentsOfType<ParticleSystem>();
            for (int index = 0; index < parts.Count; index++)
            {
                var part = parts[index];
                revertHandle.AddData(this, MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(part));
                var value = part.main.startSize;
                // Only the curve's multiplier changes, so a multiplier of 3 with Multiplier 2
                // gives 6; the copy must be assigned back through main to take effect.
                value.multiplier *= Multiplier;
                var main = part.main;
                main.startSize = value;
            }
        }

        public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
        {
            foreach (var particleData in data.LiveParticleData)
            {
                var main = particleData.ParticleSystem.main;
                main.startSize = particleData.StartSizeX;
            }
        }
    }
}
