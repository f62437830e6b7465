/*
 * Holds pooled snapshots of the particle and renderer state that effect modifiers change, so that
 * the state can be written back later. CreateState takes a particle snapshot from its pool, fills
 * it from a live system and adds it to a pooled MoonEffectRevertibleData. That container's Reset
 * hands each inner snapshot back to its own pool. The three pool classes only allocate new
 * instances and clear their stacks; the snapshot code takes and returns instances through
 * MoonEffectPools.
 */
#nullable  enable
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Moon.EffectsFramework
{
	/// <summary>
	/// Serves only to group the nested snapshot and pool types and has no members of its own.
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
				// The null-forgiving operator lets the non-nullable field be cleared under the
				// nullable context.
				Renderer = null!;
				Color = default;
				ShaderProperties = default;
				Scale = default;
			}
		}

		public class MoonEffectRevertibleRendererDataPool : IMoonEffectPool<MoonEffectRevertibleRendererData>
		{
			private Stack<MoonEffectRevertibleRendererData> m_instances;

			public Stack<MoonEffectRevertibleRendererData> Instances
			{
				get
				{
					return m_instances;
				}
				set
				{
					m_instances = value;
				}
			}

			public MoonEffectRevertibleRendererData CreateNewInstance()
			{
				// Only allocates; it fills no fields.
				return new MoonEffectRevertibleRendererData();
			}

			public void Clear()
			{
				Instances.Clear();
			}
		}

		public class MoonEffectRevertibleParticleData : IMoonEffectPoolable
		{
			/// <summary>
			/// Unity overloads != so that a destroyed system compares equal to null.
			/// LiveParticleData relies on this to pass over snapshots of systems that are gone.
			/// </summary>
			public ParticleSystem? ParticleSystem;
			/// <summary>
			/// CreateState writes only the particle system, simulation speed, StartSizeX, start
			/// speed and lifetime, gravity multiplier, MaxParticles, both emission rates, Bursts
			/// and ShapeScale. The other fields keep what the instance already held.
			/// </summary>
			public float SimulationSpeed;
			public ParticleSystem.MinMaxGradient StartColor;
			public ParticleSystem.MinMaxGradient ColorOverTime;
			public ParticleSystem.MinMaxCurve StartSizeX;
			public ParticleSystem.MinMaxCurve StartSizeY;
			public ParticleSystem.MinMaxCurve StartSizeZ;
			public int MaxParticles;
			/// <summary>
			/// This is the snapshot's own array, filled by GetBursts, so later SetBursts calls on
			/// the system leave it as it was.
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
			public bool SkipRevertingSpeed;

			/// <summary>
			/// Sets every field back to its default, which also drops the references to the
			/// particle system and to the bursts array.
			/// </summary>
			public void Reset()
			{
				ParticleSystem = null;
				SimulationSpeed = default;
				StartColor = default;
				ColorOverTime = default;
				StartSizeX = default;
				StartSizeY = default;
				StartSizeZ = default;
				MaxParticles = default;
				Bursts = default;
				EmissionRateOverDistance = default;
				EmissionRateOverTime = default;
				StartSpeed = default;
				OrbitalOffsetX = default;
				OrbitalOffsetY = default;
				OrbitalOffsetZ = default;
				OrbitalX = default;
				OrbitalY = default;
				OrbitalZ = default;
				Radial = default;
				SpeedModifier = default;
				X = default;
				Y = default;
				Z = default;
				StartLifetime = default;
				GravityModifierMultiplier = default;
				ShapeScale = default;
				CollisionEnabled = default;
				SkipRevertingSpeed = default;
			}
		}

		public class MoonEffectRevertibleParticleDataPool : IMoonEffectPool<MoonEffectRevertibleParticleData>
		{
			private Stack<MoonEffectRevertibleParticleData> m_instances;

			public Stack<MoonEffectRevertibleParticleData> Instances
			{
				get
				{
					return m_instances;
				}
				set
				{
					m_instances = value;
				}
			}

			public MoonEffectRevertibleParticleData CreateNewInstance()
			{
				return new MoonEffectRevertibleParticleData();
			}

			public void Clear()
			{
				Instances.Clear();
			}
		}

		public class MoonEffectRevertibleData : IMoonEffectPoolable
		{
			/// <summary>
			/// Both lists are made on first need and are kept through Reset, which only clears
			/// them, so a reused instance keeps its list objects.
			/// </summary>
			public List<MoonEffectRevertibleParticleData>? ParticleData;
			public List<MoonEffectRevertibleRendererData>? RendererData;

			/// <summary>
			/// The particle snapshots whose particle system is still there; one that is gone is passed over.
			/// </summary>
			public IEnumerable<MoonEffectRevertibleParticleData> LiveParticleData =>
				ParticleData!.Where(particleData => particleData.ParticleSystem != null);

			/// <summary>
			/// Takes the state that the modifiers change from the particle system, as one snapshot of it.
			/// </summary>
			public static MoonEffectRevertibleData CreateState(ParticleSystem particleSystem)
			{
				MoonEffectRevertibleParticleData particleData = MoonEffectPools.ParticleData.GetInstance();
				// The modules are handles on the live system; the values below are read through
				// them at this moment.
				ParticleSystem.MainModule main = particleSystem.main;
				ParticleSystem.EmissionModule emission = particleSystem.emission;
				particleData.ParticleSystem = particleSystem;
				particleData.SimulationSpeed = main.simulationSpeed;
				// Without a separate size for each axis, StartSizeX holds the start size.
				particleData.StartSizeX = main.startSize;
				particleData.StartSpeed = main.startSpeed;
				particleData.StartLifetime = main.startLifetime;
				// Only the gravity curve's multiplier is kept, not the curve itself.
				particleData.GravityModifierMultiplier = main.gravityModifier.multiplier;
				particleData.MaxParticles = main.maxParticles;
				particleData.EmissionRateOverTime = emission.rateOverTime;
				particleData.EmissionRateOverDistance = emission.rateOverDistance;
				// A new array of exactly burstCount entries, for example 3 for a system with three
				// bursts, so that the copy fits.
				particleData.Bursts = new ParticleSystem.Burst[emission.burstCount];
				emission.GetBursts(particleData.Bursts);
				particleData.ShapeScale = particleSystem.shape.scale;

				MoonEffectRevertibleData data = MoonEffectPools.RevertableData.GetInstance();
				// Creates the list only when the pooled instance has none yet; the renderer list
				// is left untouched.
				data.ParticleData ??= new List<MoonEffectRevertibleParticleData>();
				data.ParticleData.Add(particleData);
				return data;
			}

			/// <summary>
			/// Hands the snapshots that it holds back to their pools.
			/// </summary>
			public void Reset()
			{
				// The null checks cover an instance whose lists were never made.
				if (ParticleData != null)
				{
					// Snapshots are returned before the list is cleared, since clearing first
					// would lose the references to return.
					foreach (MoonEffectRevertibleParticleData particleData in ParticleData)
					{
						MoonEffectPools.ParticleData.ReturnToPool(particleData);
					}

					ParticleData.Clear();
				}

				if (RendererData != null)
				{
					foreach (MoonEffectRevertibleRendererData rendererData in RendererData)
					{
						MoonEffectPools.RendererData.ReturnToPool(rendererData);
					}

					RendererData.Clear();
				}
			}
		}

		public class MoonEffectRevertibleDataPool : IMoonEffectPool<MoonEffectRevertibleData>
		{
			private Stack<MoonEffectRevertibleData> m_instances;

			public Stack<MoonEffectRevertibleData> Instances
			{
				get
				{
					return m_instances;
				}
				set
				{
					m_instances = value;
				}
			}

			public MoonEffectRevertibleData CreateNewInstance()
			{
				return new MoonEffectRevertibleData();
			}

			public void Clear()
			{
				Instances.Clear();
			}
		}
	}
}
