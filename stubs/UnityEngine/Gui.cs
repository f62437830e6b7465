// Stands in for the Unity engine, which cannot run here: the immediate-mode GUI's state, and layout
// groups that are kept open until closed and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static Color contentColor = Color.white;
        public static bool enabled = true;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
    }

    public static class GUILayout
    {
        private static readonly Stack<string> s_openGroups = new Stack<string>();

        public static void BeginArea(Rect screenRect) => s_openGroups.Push("Area");

        public static void EndArea() => Close("Area");

        public static void BeginHorizontal() => s_openGroups.Push("Horizontal");

        public static void EndHorizontal() => Close("Horizontal");

        public static void BeginVertical() => s_openGroups.Push("Vertical");

        public static void EndVertical() => Close("Vertical");

        public static Vector2 BeginScrollView(Vector2 scrollPosition)
        {
            s_openGroups.Push("ScrollView");
            // The position comes back unchanged, while Unity returns it moved by the user's
            // scrolling.
            return scrollPosition;
        }

        public static void EndScrollView() => Close("ScrollView");

        private static void Close(string group)
        {
            if (s_openGroups.Count == 0 || s_openGroups.Peek() != group)
            {
                throw new InvalidOperationException("End" + group + " closes no open " + group + " group");
            }

            s_openGroups.Pop();
        }
    }
}
