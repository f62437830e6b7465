using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Moon.Telemetria
{
    /// <summary>
    /// Keeps the records sent to it until a flush writes each one as a JSON line, its type and its
    /// fields, to the output file, which stands in for the telemetry server. A written record goes
    /// back to the pool that GetPoolData hands out from.
    /// </summary>
    public class Telemetria
    {
        private readonly Queue<BaseData> m_queue = new Queue<BaseData>();

        private readonly Dictionary<System.Type, Stack<BaseData>> m_pool = new Dictionary<System.Type, Stack<BaseData>>();

        private readonly string m_outputPath;

        public Telemetria(string outputPath)
        {
            m_outputPath = outputPath;
        }

        public string OutputPath => m_outputPath;

        public int QueueSize => m_queue.Count;

        public T GetPoolData<T>() where T : BaseData
        {
            return m_pool.TryGetValue(typeof(T), out Stack<BaseData> pool) && pool.Count > 0
                ? (T)pool.Pop()
                : Activator.CreateInstance<T>();
        }

        public void Send(BaseData data)
        {
            m_queue.Enqueue(data);
        }

        public void Flush()
        {
            using (StreamWriter writer = File.AppendText(m_outputPath))
            {
                while (m_queue.Count > 0)
                {
                    BaseData data = m_queue.Dequeue();
                    writer.WriteLine("{\"Type\":\"" + data.GetType().Name + "\",\"Data\":" + JsonUtility.ToJson(data) + "}");
                    if (!m_pool.TryGetValue(data.GetType(), out Stack<BaseData> pool))
                    {
                        pool = new Stack<BaseData>();
                        m_pool.Add(data.GetType(), pool);
                    }

                    pool.Push(data);
                }
            }
        }
    }
}
