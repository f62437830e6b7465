/*
 * Declares the contracts of an effects framework. A cache returns the components of a target
 * object by type. A composition pairs a prefab with modifiers and variations, and a root
 * composition adds sub-effects. Modifiers apply to a component cache through a revert handle and
 * undo themselves from revertible data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Moon.EffectsFramework
{
  public interface IMoonEffectComponentCache
  {
    GameObject Target { get; }
    List<Component> GetAllComponentsOfType(Type type);
    List<T> GetAllComponentsOfType<T>() where T : Component;
  }

  public interface IMoonEffectComposition
  {
    GameObject Prefab { get; }
    List<MoonEffectVariationModifier> Modifiers { get; }
    List<MoonEffectVariantionInstance> Variantions { get; }
  }

  public interface IMoonEffectCompositionRoot : IMoonEffectComposition
  {
    List<IMoonEffectComposition> SubEffects { get; }
  }

  public interface IRevertMoonEffectLogic
  {
    void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data);
  }

  /// <summary>
  /// Because Revert matches IRevertMoonEffectLogic, each modifier is also the logic that undoes its
  /// own Apply.
  /// </summary>
  [Serializable]
  public abstract class MoonEffectVariationModifier : IRevertMoonEffectLogic
  {
    public bool Expanded;
    public bool Enabled;

    public abstract void Apply(IMoonEffectComponentCache input, MoonEffectRevertHandle revertHandle);
    public abstract void Revert(MoonEffectGenericRevertibleData.MoonEffectRevertibleData data);
  }
}
