using Moon.EffectsFramework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectsTests
{
    private static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<ParticleSystem>();
        var child = new GameObject("Inactive child");
        child.transform.parent = prefab.transform;
        child.SetActive(false);
        child.AddComponent<ParticleSystem>();
        return prefab;
    }

    private static MoonEffectVariantionInstance Variation(MoonEffectVariationModifier modifier, MoonEffectCustomModifier customModifier) =>
        new MoonEffectVariantionInstance { Variation = modifier, CustomModifier = customModifier };

    [Fact]
    public void SpawnAppliesVariationsToACopyAndAddsTheCustomModifier()
    {
        GameObject prefab = Prefab("Prefab");
        var child = new GameObject("Child with a modifier");
        child.transform.parent = prefab.transform;
        child.AddComponent<MoonEffectCustomModifier>();
        var customModifier = new GameObject("Template").AddComponent<MoonEffectCustomModifier>();
        customModifier.Timings.Add(new EventTime());
        var composition = new MoonEffectOverride { Prefab = prefab };
        composition.Variantions.Add(Variation(new MoonEffectSizeModifier { Multiplier = 2f }, customModifier));
        MoonEffectRevertHandle handle = MoonEffectPools.RevertHandle.GetInstance();

        GameObject effect = MoonEffectsResolver.Resolve(null, composition, new Vector3(1f, 2f, 3f), Quaternion.identity, handle, true);

        Assert.NotSame(prefab, effect);
        Assert.Equal(new Vector3(1f, 2f, 3f), effect.transform.position);
        Assert.All(effect.GetComponentsInChildren<ParticleSystem>(true), part => Assert.Equal(2f, part.main.startSize.multiplier));
        Assert.All(prefab.GetComponentsInChildren<ParticleSystem>(true), part => Assert.Equal(1f, part.main.startSize.multiplier));
        Assert.True(effect.TryGetComponent(out MoonEffectCustomModifier added));
        Assert.Same(handle, added.RevertHandle);
        Assert.Single(added.RegisteredTimings);
        Assert.All(effect.GetComponentsInChildren<MoonEffectCustomModifier>(), modifier => Assert.True(modifier.Entered));
        Assert.Contains(MoonEffectsHandler.Instance.RecordedEffects, recorded => recorded.Effect == effect && recorded.RevertHandle == handle);
    }

    [Fact]
    public void SpawnUsesTheOverridePrefabWhenItIsSet()
    {
        var composition = new MoonEffectOverride { Prefab = Prefab("Prefab"), Override = Prefab("Override") };
        composition.Variantions.Add(Variation(new MoonEffectSizeModifier { Multiplier = 1f }, new GameObject().AddComponent<MoonEffectCustomModifier>()));

        GameObject effect = MoonEffectsResolver.Resolve(null, composition, default, Quaternion.identity, new MoonEffectRevertHandle());

        Assert.Equal("Override(Clone)", effect.name);
    }

    [Fact]
    public void ModifiersChangeTheirValuesAndRevertPutsThemBack()
    {
        GameObject effect = Prefab("Effect");
        ParticleSystem part = effect.GetComponentsInChildren<ParticleSystem>()[0];
        part.emission.SetBursts(new[] { new ParticleSystem.Burst(0f, 10f) });
        var cache = new MoonEffectComponentCache(effect);
        var handle = new MoonEffectRevertHandle();

        new MoonEffectSpeedModifier { VelocityMultiplier = 2f, SimulationSpeedMultiplier = 3f, GravityMultiplier = 4f, LifeTimeMultiplier = 5f }.Apply(cache, handle);
        new MoonEffectEmissionRateModifier { EmissionMultiplier = 2f, MaxParticlesMultipler = 0.5f }.Apply(cache, handle);
        new MoonEffectShapeModifier { Multiplier = new Vector3(1f, 2f, 3f) }.Apply(cache, handle);
        new MoonEffectSizeModifier { Multiplier = 2f }.Apply(cache, handle);
        new MoonEffectSizeModifier { Multiplier = 3f }.Apply(cache, handle);

        ParticleSystem.MainModule main = part.main;
        var bursts = new ParticleSystem.Burst[1];
        part.emission.GetBursts(bursts);
        Assert.Equal((10f, 3f, 0f, 25f), (main.startSpeed.multiplier, main.simulationSpeed, main.gravityModifier.multiplier, main.startLifetime.multiplier));
        Assert.Equal((20f, 0f, 20f, 500), (part.emission.rateOverTime.multiplier, part.emission.rateOverDistance.multiplier, bursts[0].count.multiplier, main.maxParticles));
        Assert.Equal(new Vector3(1f, 2f, 3f), part.shape.scale);
        Assert.Equal(6f, main.startSize.multiplier);

        handle.Revert();

        part.emission.GetBursts(bursts);
        Assert.Equal((5f, 1f, 0f, 5f), (main.startSpeed.multiplier, main.simulationSpeed, main.gravityModifier.multiplier, main.startLifetime.multiplier));
        Assert.Equal((10f, 10f, 1000), (part.emission.rateOverTime.multiplier, bursts[0].count.multiplier, main.maxParticles));
        Assert.Equal(new Vector3(1f, 1f, 1f), part.shape.scale);
        Assert.Equal(1f, main.startSize.multiplier);
    }

    [Fact]
    public void RevertPassesOverAParticleSystemThatIsGone()
    {
        var data = MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(new GameObject().AddComponent<ParticleSystem>());
        data.ParticleData[0].ParticleSystem = null;

        new MoonEffectSpeedModifier().Revert(data);
    }

    [Fact]
    public void APooledInstanceComesOutAgainReset()
    {
        var data = MoonEffectGenericRevertibleData.MoonEffectRevertibleData.CreateState(new GameObject().AddComponent<ParticleSystem>());
        var particleData = data.ParticleData[0];
        MoonEffectPools.RevertableData.ReturnToPool(data);

        Assert.Same(data, MoonEffectPools.RevertableData.GetInstance());
        Assert.Empty(data.ParticleData);
        Assert.Same(particleData, MoonEffectPools.ParticleData.GetInstance());
        Assert.Null(particleData.ParticleSystem);
        Assert.Equal(0, particleData.MaxParticles);
        MoonEffectPools.ClearAllDataPools();
        Assert.NotSame(particleData, MoonEffectPools.ParticleData.GetInstance());
    }
}
