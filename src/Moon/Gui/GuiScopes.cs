using System;
using UnityEngine;

namespace Moon.Gui
{
  /// <summary>
  /// Disposing restores Gizmos.color to PreviousColor.
  /// </summary>
  public class GizmosChangeColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public void Dispose()
    {
      Gizmos.color = PreviousColor;
    }
  }

  /// <summary>
  /// Disposing closes the area group, so this must wrap a matching BeginArea call.
  /// </summary>
  public class GuiBeginArea : IDisposable
  {
    public void Dispose()
    {
      GUILayout.EndArea();
    }
  }

  /// <summary>
  /// Disposing closes a horizontal layout group that must already be open.
  /// </summary>
  public class GuiBeginHorizontal : IDisposable
  {
    public void Dispose()
    {
      GUILayout.EndHorizontal();
    }
  }

  /// <summary>
  /// Scroll holds the position reported when the view opened. Disposing ends the scroll view.
  /// </summary>
  public class GuiBeginScrollView : IDisposable
  {
    public Vector2 Scroll { get; }

    public void Dispose()
    {
      GUILayout.EndScrollView();
    }
  }

  public class GuiBeginVertical : IDisposable
  {
    public void Dispose()
    {
      GUILayout.EndVertical();
    }
  }

  /// <summary>
  /// Disposing resets GUI.backgroundColor to the stored colour.
  /// </summary>
  public class GuiChangeBackgroundColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public void Dispose()
    {
      GUI.backgroundColor = PreviousColor;
    }
  }

  public class GuiChangeColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public void Dispose()
    {
      GUI.color = PreviousColor;
    }
  }

  public class GuiChangeContentColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public void Dispose()
    {
      GUI.contentColor = PreviousColor;
    }
  }

  /// <summary>
  /// Disposing restores GUI.enabled to the stored state.
  /// </summary>
  public class GuiEnable : IDisposable
  {
    private bool PreviousState { get; set; }

    public void Dispose()
    {
      GUI.enabled = PreviousState;
    }
  }
}
