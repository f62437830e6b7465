using System;

namespace Moon.EffectsFramework
{
    /// <summary>
    /// A variation of an effect: the modifier applied to the spawned copy, and the component added to
    /// it with the timings to register on it.
    /// </summary>
    [Serializable]
    public class MoonEffectVariantionInstance
    {
        public MoonEffectVariationModifier Variation;

        public MoonEffectCustomModifier CustomModifier;
    }
}
