public static class IMoonEffectPoolExtensions
{
    public static void ReturnToPool<T>(this IMoonEffectPool<T> pool, T instance) where T : IMoonEffectPoolable
    {
        instance.Reset();
        pool.Instances.Push(instance);
    }

    /// <summary>
    /// Hands out the instance returned last, or a new one where the pool holds none.
    /// </summary>
    public static T GetInstance<T>(this IMoonEffectPool<T> pool) where T : IMoonEffectPoolable
    {
        return pool.Instances.Count > 0 ? pool.Instances.Pop() : pool.CreateNewInstance();
    }
}
