/*
 * Spawns an effect instance and wires it up: it instantiates a prefab, runs every variation
 * against a shared component cache that records into one revert handle, optionally registers the
 * result with the effects handler, then adds and initializes modifier components. The type list
 * for the final pass is scanned from all loaded assemblies once and kept in a static field.
 */
using System;
using System.Linq;
using Moon.Core;
using UnityEngine;

namespace Moon.EffectsFramework
{
    public class MoonEffectsResolver
    {
        private static Type[] s_componentTypes;

        public static GameObject Resolve(IInstantiationHandler instantiationHandler,
            IMoonEffectComposition effectComposition, Vector3 position, Quaternion rotation,
            MoonEffectRevertHandle revertHandle, bool record = false)
        {
            // The override prefab is used only when the composition is a MoonEffectOverride whose
            // Override is set; otherwise Prefab is instantiated.
            GameObject gameObject =
                (!(effectComposition is MoonEffectOverride moonEffectOverride) ||
                 moonEffectOverride.Override == null)
                    ? UnityEngine.Object.Instantiate(effectComposition.Prefab, position, rotation)
                    : UnityEngine.Object.Instantiate(moonEffectOverride.Override, position, rotation);
            // One cache serves all variations, so each component type is looked up in the
            // hierarchy only once per spawn.
            MoonEffectComponentCache moonEffectComponentCache = new MoonEffectComponentCache(gameObject);
            foreach (MoonEffectVariantionInstance variation in effectComposition.Variantions)
            {
                variation.Variation.Apply(moonEffectComponentCache, revertHandle);
            }

            if (record)
            {
                MoonMonoSingleton<MoonEffectsHandler>.Instance.RecordEffect(effectComposition, gameObject,
                    revertHandle);
            }

            foreach (MoonEffectVariantionInstance variation in effectComposition.Variantions)
            {
                // Only when a component of the custom modifier's type is added is it initialized
                // with the same revert handle and registered for each of the modifier's timings.
                if (gameObject.TryAddComponent(variation.CustomModifier.GetType(), out Component component))
                {
                    IMoonEffectModifierComponent moonEffectModifierComponent =
                        (IMoonEffectModifierComponent)component;
                    moonEffectModifierComponent.Init(revertHandle);
                    component.TryGetComponent(out IIustralEffectComponent effectComponent);
                    effectComponent?.OnEnter(revertHandle);
                    foreach (EventTime timing in variation.CustomModifier.Timings)
                    {
                        moonEffectModifierComponent.Register(timing);
                    }
                }
            }

            if (s_componentTypes == null)
            {
                s_componentTypes = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(assembly => assembly.GetTypes()).Where(type =>
                        typeof(IMoonEffectModifierComponent).IsAssignableFrom(type) && type.IsClass)
                    .ToArray();
            }

            foreach (Type type in s_componentTypes)
            {
                // Without the includeInactive argument only active children are searched.
                foreach (Component componentInChild in gameObject.GetComponentsInChildren(type))
                {
                    ((IMoonEffectModifierComponent)componentInChild).Init(revertHandle);
                    if (componentInChild.TryGetComponent(out IIustralEffectComponent effectComponent))
                    {
                        effectComponent.OnEnter(revertHandle);
                    }
                }
            }

            return gameObject;
        }
    }
}
