#nullable  enable
using System.Collections.Generic;
using UnityEngine;

namespace Moon.EffectsFramework
{
	/// <summary>
	/// Snapshots of particle and renderer settings taken before a variation changes them. Each one
	/// comes from a pool, so Reset must clear every field before the object is reused.
	/// </summary>
	public class MoonEffectGenericRevertibleData
	{
		public class MoonEffectRevertibleRendererData : IMoonEffectPoolable
		{
			public Renderer Renderer;
			public Color Color;
			public Vector4 ShaderProperties;
			public Vector3 Scale;

			public void Reset()
			{
			}
		}

		public class MoonEffectRevertibleRendererDataPool : IMoonEffectPool<MoonEffectRevertibleRendererData>
		{
			/// <summary>
			/// A stack, so the instance returned most recently is the first one handed out again.
			/// </summary>
			private Stack<MoonEffectRevertibleRendererData> m_instances;

			public Stack<MoonEffectRevertibleRendererData> Instances
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public MoonEffectRevertibleRendererData CreateNewInstance()
			{
				return null;
			}

			public void Clear()
			{
			}
		}

		public class MoonEffectRevertibleParticleData : IMoonEffectPoolable
		{
			/// <summary>
			/// May be null once the object is reset or after the particle system is destroyed.
			/// Check it before restoring.
			/// </summary>
			public ParticleSystem? ParticleSystem;
			public float SimulationSpeed;
			public ParticleSystem.MinMaxGradient StartColor;
			public ParticleSystem.MinMaxGradient ColorOverTime;
			public ParticleSystem.MinMaxCurve StartSizeX;
			public ParticleSystem.MinMaxCurve StartSizeY;
			public ParticleSystem.MinMaxCurve StartSizeZ;
			public int MaxParticles;
			/// <summary>
			/// A copy of the burst array. Null means no bursts were stored, which is not the same
			/// as an empty array.
			/// </summary>
			public ParticleSystem.Burst[]? Bursts;
			public ParticleSystem.MinMaxCurve EmissionRateOverDistance;
			public ParticleSystem.MinMaxCurve EmissionRateOverTime;
			public ParticleSystem.MinMaxCurve StartSpeed;
			public ParticleSystem.MinMaxCurve OrbitalOffsetX;
			public ParticleSystem.MinMaxCurve OrbitalOffsetY;
			public ParticleSystem.MinMaxCurve OrbitalOffsetZ;
			public ParticleSystem.MinMaxCurve OrbitalX;
			public ParticleSystem.MinMaxCurve OrbitalY;
			public ParticleSystem.MinMaxCurve OrbitalZ;
			public ParticleSystem.MinMaxCurve Radial;
			public ParticleSystem.MinMaxCurve SpeedModifier;
			public ParticleSystem.MinMaxCurve X;
			public ParticleSystem.MinMaxCurve Y;
			public ParticleSystem.MinMaxCurve Z;
			public ParticleSystem.MinMaxCurve StartLifetime;
			public float GravityModifierMultiplier;
			public Vector3 ShapeScale;
			public bool CollisionEnabled;
			/// <summary>
			/// Set when something else restores the speed, so this snapshot does not overwrite it.
			/// </summary>
			public bool SkipRevertingSpeed;

			public void Reset()
			{
			}
		}

		public class MoonEffectRevertibleParticleDataPool : IMoonEffectPool<MoonEffectRevertibleParticleData>
		{
			private Stack<MoonEffectRevertibleParticleData> m_instances;

			public Stack<MoonEffectRevertibleParticleData> Instances
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public MoonEffectRevertibleParticleData CreateNewInstance()
			{
				return null;
			}

			public void Clear()
			{
			}
		}

		public class MoonEffectRevertibleData : IMoonEffectPoolable
		{
			/// <summary>
			/// Null until settings are captured. Both lists belong to this pooled object.
			/// </summary>
			public List<MoonEffectRevertibleParticleData>? ParticleData;
			public List<MoonEffectRevertibleRendererData>? RendererData;

			public void Reset()
			{
			}
		}

		public class MoonEffectRevertibleDataPool : IMoonEffectPool<MoonEffectRevertibleData>
		{
			private Stack<MoonEffectRevertibleData> m_instances;

			public Stack<MoonEffectRevertibleData> Instances
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public MoonEffectRevertibleData CreateNewInstance()
			{
				return null;
			}

			public void Clear()
			{
			}
		}
	}
}
