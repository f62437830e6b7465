/*
 * Multiplies the emission of each particle system in an effect by EmissionMultiplier and its
 * particle cap by MaxParticlesMultipler, after saving a snapshot to the revert handle. Revert
 * writes the saved values back to the systems that still exist.
 */
using System;
using UnityEngine;

namespace Moon.EffectsFramework
{
	[Serializable]
	[InspectorColor(0f, 0f, 1f, 0.7f)]
	[Name("Emission Rate")]
	public class MoonEffectEmissionRateModifier : MoonEffectVariationModifier
	{
		public float EmissionMultiplier;
		public float MaxParticlesMultipler;

		public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
		{
			foreach (var part in input.GetAllComponentsOfType<ParticleSystem>())
			{
				// The snapshot must be taken before any change below, or a revert would restore
				// the scaled values.
				revertHandle.AddData(this, MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(part));
				var emission = part.emission;
				var rateOverTime = emission.rateOverTime;
				rateOverTime.multiplier *= EmissionMultiplier;
				// The module and the curve are structs, so the scaled curve takes effect only once
				// it is assigned back.
				emission.rateOverTime = rateOverTime;
				var rateOverDistance = emission.rateOverDistance;
				rateOverDistance.multiplier *= EmissionMultiplier;
				emission.rateOverDistance = rateOverDistance;
				var bursts = new ParticleSystem.Burst[emission.burstCount];
				// GetBursts copies into the array, so the scaled bursts apply only after
				// SetBursts.
				emission.GetBursts(bursts);
				for (int i = 0; i < bursts.Length; i++)
				{
					bursts[i].count.multiplier *= EmissionMultiplier;
				}

				emission.SetBursts(bursts);
				var main = part.main;
				// The cast drops the fraction: 1000 particles at 0.55 give 550, and 3 at 0.5 give
				// 1.
				main.maxParticles = (int)(main.maxParticles * MaxParticlesMultipler);
			}
		}

		public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
		{
			foreach (var particleData in data.LiveParticleData)
			{
				var emission = particleData.ParticleSystem.emission;
				emission.rateOverTime = particleData.EmissionRateOverTime;
				emission.rateOverDistance = particleData.EmissionRateOverDistance;
				emission.SetBursts(particleData.Bursts);
				var main = particleData.ParticleSystem.main;
				main.maxParticles = particleData.MaxParticles;
			}
		}

		public MoonEffectEmissionRateModifier()
		{
			EmissionMultiplier = 1f;
			MaxParticlesMultipler = 1f;
		}
	}
}
