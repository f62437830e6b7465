// Stands in for the Unity engine, which cannot run here: a particle system holds the settings of the
// modules that the project changes, and draws nothing. A module is a view on its system, as in Unity.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private MinMaxCurve m_startSize = new MinMaxCurve(1f);
        private MinMaxCurve m_startSpeed = new MinMaxCurve(5f);
        private MinMaxCurve m_gravityModifier = new MinMaxCurve(0f);
        private MinMaxCurve m_startLifetime = new MinMaxCurve(5f);
        private float m_simulationSpeed = 1f;
        private int m_maxParticles = 1000;
        private MinMaxCurve m_rateOverTime = new MinMaxCurve(10f);
        private MinMaxCurve m_rateOverDistance = new MinMaxCurve(0f);
        // Replaced, never changed in place, so a copy made by Instantiate shares nothing with it.
        private Burst[] m_bursts = new Burst[0];
        private Vector3 m_shapeScale = new Vector3(1f, 1f, 1f);

        public MainModule main => new MainModule(this);

        public EmissionModule emission => new EmissionModule(this);

        public ShapeModule shape => new ShapeModule(this);

        public struct MainModule
        {
            private readonly ParticleSystem m_system;

            internal MainModule(ParticleSystem system)
            {
                m_system = system;
            }

            public MinMaxCurve startSize { get => m_system.m_startSize; set => m_system.m_startSize = value; }

            public MinMaxCurve startSpeed { get => m_system.m_startSpeed; set => m_system.m_startSpeed = value; }

            public MinMaxCurve gravityModifier { get => m_system.m_gravityModifier; set => m_system.m_gravityModifier = value; }

            public MinMaxCurve startLifetime { get => m_system.m_startLifetime; set => m_system.m_startLifetime = value; }

            public float simulationSpeed { get => m_system.m_simulationSpeed; set => m_system.m_simulationSpeed = value; }

            public int maxParticles { get => m_system.m_maxParticles; set => m_system.m_maxParticles = value; }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_system;

            internal EmissionModule(ParticleSystem system)
            {
                m_system = system;
            }

            public MinMaxCurve rateOverTime { get => m_system.m_rateOverTime; set => m_system.m_rateOverTime = value; }

            public MinMaxCurve rateOverDistance { get => m_system.m_rateOverDistance; set => m_system.m_rateOverDistance = value; }

            public int burstCount => m_system.m_bursts.Length;

            public int GetBursts(Burst[] bursts)
            {
                int count = Math.Min(bursts.Length, m_system.m_bursts.Length);
                Array.Copy(m_system.m_bursts, bursts, count);
                return count;
            }

            public void SetBursts(Burst[] bursts)
            {
                m_system.m_bursts = (Burst[])bursts.Clone();
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem m_system;

            internal ShapeModule(ParticleSystem system)
            {
                m_system = system;
            }

            public Vector3 scale { get => m_system.m_shapeScale; set => m_system.m_shapeScale = value; }
        }

        public struct MinMaxCurve
        {
            public float multiplier;

            public MinMaxCurve(float multiplier)
            {
                this.multiplier = multiplier;
            }

            public override string ToString() => multiplier.ToString();
        }

        public struct MinMaxGradient
        {
        }

        public struct Burst
        {
            public float time;
            public MinMaxCurve count;

            public Burst(float time, float count)
            {
                this.time = time;
                this.count = new MinMaxCurve(count);
            }
        }
    }
}
