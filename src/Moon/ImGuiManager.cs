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

		private static ImGuiManager s_instance;

		/// <summary>
		/// ImGui may be turned off outside the editor, and in the editor only where
		/// disableImGuiInEditor is set.
		/// </summary>
		private void Awake()
		{
			s_instance = this;
			CanDisable = !Application.isEditor || disableImGuiInEditor;
			Sync();
		}

		public static void RegisterClient()
		{
			s_clientCount++;
			s_registeredStackTraces.Add(new System.Diagnostics.StackTrace(1, true).ToString());
			Sync();
		}

		public static void UnregisterClient()
		{
			s_clientCount--;
			Sync();
		}

		/// <summary>
		/// The live manager is on while it has clients, and stays on where it can't be disabled.
		/// </summary>
		private static void Sync()
		{
			if (s_instance != null)
			{
				s_instance.enabled = s_clientCount > 0 || !CanDisable;
			}
		}

		public static void OutputRegistrations()
		{
			foreach (string stackTrace in s_registeredStackTraces)
			{
				Debug.Log("ImGui client registered from:\n" + stackTrace);
			}
		}

		static ImGuiManager()
		{
			s_registeredStackTraces = new HashSet<string>();
		}
	}
}
