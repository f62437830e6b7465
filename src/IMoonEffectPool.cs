/*
 * Declares a pool that keeps its instances on a stack, creates new ones and can be cleared, and
 * the Reset method each pooled item provides.
 */
using System.Collections.Generic;

public interface IMoonEffectPool<T> where T : IMoonEffectPoolable
{
  Stack<T> Instances { get; set; }
  T CreateNewInstance();
  void Clear();
}

public interface IMoonEffectPoolable
{
  void Reset();
}
