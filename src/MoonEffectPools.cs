/*
 * Holds one static pool per poolable type, each created by the static constructor with an empty
 * stack. RevertHandle is used through the IMoonEffectPool extensions, where GetInstance pops from
 * the stack or creates a new instance and ReturnToPool resets and pushes. ClearAllDataPools clears
 * the three data pools and leaves RevertHandle as it is.
 */
using System.Collections.Generic;
using Moon.EffectsFramework;

public class MoonEffectPools
{
    public static MoonEffectRevertHandlePool RevertHandle;
    public static MoonEffectGenericRevertibleData.MoonEffectRevertibleRendererDataPool RendererData;
    public static MoonEffectGenericRevertibleData.MoonEffectRevertibleParticleDataPool ParticleData;
    public static MoonEffectGenericRevertibleData.MoonEffectRevertibleDataPool RevertableData;

    public static void ClearAllDataPools()
    {
        RendererData.Clear();
        ParticleData.Clear();
        RevertableData.Clear();
    }

    static MoonEffectPools()
    {
        // Every pool starts empty, so the first GetInstance on it creates a new instance.
        RevertHandle = new MoonEffectRevertHandlePool { Instances = new Stack<MoonEffectRevertHandle>() };
        RendererData = new MoonEffectGenericRevertibleData.MoonEffectRevertibleRendererDataPool
        {
            Instances = new Stack<MoonEffectGenericRevertibleData.MoonEffectRevertibleRendererData>()
        };
        ParticleData = new MoonEffectGenericRevertibleData.MoonEffectRevertibleParticleDataPool
        {
            Instances = new Stack<MoonEffectGenericRevertibleData.MoonEffectRevertibleParticleData>()
        };
        RevertableData = new MoonEffectGenericRevertibleData.MoonEffectRevertibleDataPool
        {
            Instances = new Stack<MoonEffectGenericRevertibleData.MoonEffectRevertibleData>()
        };
    }
}
