/*
 * Records each effect passed to RecordEffect, with its composition and revert handle, in a public
 * list on a singleton component that is created on first read.
 */
using System.Collections.Generic;
using Moon.Core;
using UnityEngine;

namespace Moon.EffectsFramework
{
    public class MoonEffectsHandler : MoonMonoSingleton<MoonEffectsHandler>
    {
        public readonly List<(IMoonEffectComposition Composition, GameObject Effect, MoonEffectRevertHandle RevertHandle)> RecordedEffects =
            new List<(IMoonEffectComposition, GameObject, MoonEffectRevertHandle)>();

        public void RecordEffect(IMoonEffectComposition composition, GameObject effect, MoonEffectRevertHandle revertHandle)
        {
            RecordedEffects.Add((composition, effect, revertHandle));
        }
    }
}
