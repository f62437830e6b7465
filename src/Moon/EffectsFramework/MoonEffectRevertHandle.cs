#nullable enable
using System.Collections.Generic;
using UnityEngine;

namespace Moon.EffectsFramework
{
	public class MoonEffectRevertHandle : IMoonEffectPoolable
	{
		public Transform? Root;
		public List<Transform>? Children;
		/// <summary>
		/// A set, so each particle system's original speed is stored only once even if several
		/// modifiers touch it.
		/// </summary>
		public HashSet<ParticleSystem>? ParticlesWithOriginalSpeedStored;
		private List<IRevertMoonEffectLogic>? m_logic;
		/// <summary>
		/// Each entry is added with its logic in the same AddData call.
		/// </summary>
		private List<MoonEffectGenericRevertibleData.MoonEffectRevertibleData>? m_revertableData;

		public void AddData(IRevertMoonEffectLogic logic, MoonEffectGenericRevertibleData.MoonEffectRevertibleData data)
		{
		}

		public void Revert()
		{
		}

		public void Reset()
		{
		}
	}
}
