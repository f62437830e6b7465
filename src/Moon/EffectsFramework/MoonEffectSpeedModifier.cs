/*
 * Variation modifier that changes how fast the particle systems under an effect run, with Revert
 * writing the values recorded on the revert handle back. Apply multiplies whatever values are
 * current, so applying it twice with a factor of 2 yields four times the original.
 */
using System;
using UnityEngine;

namespace Moon.EffectsFramework
{
    [Serializable]
    [Name("Speed"), InspectorColor(0, 0.5f, 1, 0.7f)]
    public class MoonEffectSpeedModifier : MoonEffectVariationModifier
    {
        /// <summary>
        /// Each multiplier is applied as-is: 1 keeps the property, 0 zeroes it.
        /// </summary>
        public float VelocityMultiplier;

        public float SimulationSpeedMultiplier;

        public float GravityMultiplier;

        public float LifeTimeMultiplier;

        /// <summary>
        /// Scales start speed, simulation speed, gravity and lifetime of every particle system
        /// under the effect, recording each one's state before changing anything.
        /// </summary>
        public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
        {
            var parts = input.GetAllComponentsOfType<ParticleSystem>();
            for (int index = 0; index < parts.Count; index++)
            {
                var part = parts[index];
                revertHandle.AddData(this, MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(part));
                // Every value read here is a copy; nothing changes on the system until the
                // assignments through main below.
                var velocitySpeed = part.main.startSpeed;
                var simulationSpeed = part.main.simulationSpeed;
                var gravitySpeed = part.main.gravityModifier;
                var lifeTime = part.main.startLifetime;
                velocitySpeed.multiplier *= VelocityMultiplier;
                simulationSpeed *= SimulationSpeedMultiplier;
                gravitySpeed.multiplier *= GravityMultiplier;
                // Curve properties change only through their multiplier, so a lifetime multiplier
                // of 2 with LifeTimeMultiplier 0.5 becomes 1, while simulationSpeed is a plain
                // float.
                lifeTime.multiplier *= LifeTimeMultiplier;
                var main = part.main;
                main.startSpeed = velocitySpeed;
                main.simulationSpeed = simulationSpeed;
                main.gravityModifier = gravitySpeed;
                main.startLifetime = lifeTime;
            }
        }

        public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
        {
            foreach (var particleData in data.LiveParticleData)
            {
                var main = particleData.ParticleSystem.main;
                var gravity = main.gravityModifier;
                // Gravity is restored by putting only the recorded multiplier back onto the
                // current curve, whereas start speed and lifetime are replaced with their whole
                // recorded values.
                gravity.multiplier = particleData.GravityModifierMultiplier;
                main.startSpeed = particleData.StartSpeed;
                main.simulationSpeed = particleData.SimulationSpeed;
                main.gravityModifier = gravity;
                main.startLifetime = particleData.StartLifetime;
            }
        }
    }
}
