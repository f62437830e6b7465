using System;

namespace Moon.EffectsFramework
{
	[Serializable]
	[InspectorColor(0f, 0f, 1f, 0.7f)]
	[Name("Emission Rate")]
	public class MoonEffectEmissionRateModifier : MoonEffectVariationModifier
	{
		/// <summary>
		/// Scales the emission rate. 1 keeps the rate as it is, 2 doubles it.
		/// </summary>
		public float EmissionMultiplier;
		/// <summary>
		/// Scales the particle cap separately from the rate.
		/// </summary>
		public float MaxParticlesMultipler;

		public override void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle)
		{
		}

		public override void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
		{
		}

		public MoonEffectEmissionRateModifier()
		{
		}
	}
}
