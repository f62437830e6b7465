/*
 * Variation modifier that scales the shape module of each particle system under an effect,
 * recording its state first, and restores the recorded scale on revert.
 */
using System;
using UnityEngine;

namespace Moon.EffectsFramework
{
    [Serializable]
    [Name("Shape"), InspectorColor(0.5f, 1, 0, 0.7f)]
    public class MoonEffectShapeModifier : MoonEffectVariationModifier
    {
        public Vector3 Multiplier;

        public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
        {
            foreach (var part in input.GetAllComponentsOfType<ParticleSystem>())
            {
                revertHandle.AddData(this, MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(part));
                var shape = part.shape;
                // Scale is multiplied per axis, so scale (1,1,1) with Multiplier (2,1,0.5) becomes
                // (2,1,0.5); the module struct writes through to the system.
                shape.scale = Vector3.Scale(shape.scale, Multiplier);
            }
        }

        public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
        {
            foreach (var particleData in data.LiveParticleData)
            {
                var shape = particleData.ParticleSystem.shape;
                shape.scale = particleData.ShapeScale;
            }
        }
    }
}
