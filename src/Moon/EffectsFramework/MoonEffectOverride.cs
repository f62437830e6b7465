using System.Collections.Generic;
using UnityEngine;

namespace Moon.EffectsFramework
{
    /// <summary>
    /// A composition whose Override prefab, where it is set, spawns in place of its Prefab.
    /// </summary>
    public class MoonEffectOverride : IMoonEffectComposition
    {
        public GameObject Prefab { get; set; }

        public GameObject Override { get; set; }

        public List<MoonEffectVariationModifier> Modifiers { get; set; } = new List<MoonEffectVariationModifier>();

        public List<MoonEffectVariantionInstance> Variantions { get; set; } = new List<MoonEffectVariantionInstance>();
    }
}
