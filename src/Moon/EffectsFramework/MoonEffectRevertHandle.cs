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
			m_logic ??= new List<IRevertMoonEffectLogic>();
			m_revertableData ??= new List<MoonEffectGenericRevertibleData.MoonEffectRevertibleData>();
			m_logic.Add(logic);
			m_revertableData.Add(data);
		}

		/// <summary>
		/// Gives each snapshot back to the logic that took it, the last first, so that a value that
		/// several modifiers changed returns to what it was before the first; then hands the snapshots
		/// back to their pool.
		/// </summary>
		public void Revert()
		{
			if (m_logic == null || m_revertableData == null)
			{
				return;
			}

			for (int i = m_logic.Count - 1; i >= 0; i--)
			{
				m_logic[i].Revert(m_revertableData[i]);
				MoonEffectPools.RevertableData.ReturnToPool(m_revertableData[i]);
			}

			m_logic.Clear();
			m_revertableData.Clear();
		}

		public void Reset()
		{
			Root = null;
			Children?.Clear();
			ParticlesWithOriginalSpeedStored?.Clear();
			m_logic?.Clear();
			m_revertableData?.Clear();
		}
	}
}
