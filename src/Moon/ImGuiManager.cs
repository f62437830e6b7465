using System.Collections.Generic;
using UnityEngine;

namespace Moon
{
	public class ImGuiManager : MonoBehaviour
	{
		public bool disableImGuiInEditor;
		/// <summary>
		/// A set of stack traces, so a caller that registers twice from the same place is counted
		/// as one entry.
		/// </summary>
		private static readonly HashSet<string> s_registeredStackTraces;
		public static bool CanDisable;
		/// <summary>
		/// Static, so it is shared by every ImGuiManager in the process, not held per instance.
		/// </summary>
		private static int s_clientCount;

		private void Awake()
		{
		}

		public static void RegisterClient()
		{
		}

		public static void UnregisterClient()
		{
		}

		private static void Sync()
		{
		}

		public static void OutputRegistrations()
		{
		}

		static ImGuiManager()
		{
		}
	}
}
