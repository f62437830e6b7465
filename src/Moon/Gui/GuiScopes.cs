/*
 * Wraps Unity's immediate-mode GUI and Gizmos state in disposable scopes meant for using blocks.
 * Each constructor either opens a layout group or saves the current color or enabled flag and sets
 * a new one, and Dispose closes that group or restores the saved value. The value restored is
 * whatever was current at construction, so nested scopes unwind correctly only when they are
 * disposed in reverse order of creation. Begin and End calls must pair within the same GUI pass.
 */
using System;
using UnityEngine;

namespace Moon.Gui
{
  /// <summary>
  /// Gizmo color changes made inside the scope do not outlast it, because Dispose writes back the
  /// color read at construction.
  /// </summary>
  public class GizmosChangeColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public GizmosChangeColor(Color color)
    {
      PreviousColor = Gizmos.color;
      Gizmos.color = color;
    }

    public void Dispose()
    {
      Gizmos.color = PreviousColor;
    }
  }

  /// <summary>
  /// Opens an area group that disposing closes.
  /// </summary>
  public class GuiBeginArea : IDisposable
  {
    public GuiBeginArea(Rect screenRect)
    {
      GUILayout.BeginArea(screenRect);
    }

    public void Dispose()
    {
      GUILayout.EndArea();
    }
  }

  /// <summary>
  /// Opens a horizontal layout group that disposing closes.
  /// </summary>
  public class GuiBeginHorizontal : IDisposable
  {
    public GuiBeginHorizontal()
    {
      GUILayout.BeginHorizontal();
    }

    public void Dispose()
    {
      GUILayout.EndHorizontal();
    }
  }

  /// <summary>
  /// Scroll holds the position that BeginScrollView gave back when the view opened. Disposing ends the
  /// scroll view.
  /// </summary>
  public class GuiBeginScrollView : IDisposable
  {
    public Vector2 Scroll { get; }

    public GuiBeginScrollView(Vector2 scroll)
    {
      // The argument is not changed, so the caller must keep Scroll and pass it in on the next
      // pass, or the view returns to the old position.
      Scroll = GUILayout.BeginScrollView(scroll);
    }

    public void Dispose()
    {
      GUILayout.EndScrollView();
    }
  }

  public class GuiBeginVertical : IDisposable
  {
    public GuiBeginVertical()
    {
      GUILayout.BeginVertical();
    }

    public void Dispose()
    {
      GUILayout.EndVertical();
    }
  }

  /// <summary>
  /// Tints the background of controls drawn inside the scope and restores the earlier tint when
  /// disposed.
  /// </summary>
  public class GuiChangeBackgroundColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public GuiChangeBackgroundColor(Color color)
    {
      PreviousColor = GUI.backgroundColor;
      GUI.backgroundColor = color;
    }

    public void Dispose()
    {
      GUI.backgroundColor = PreviousColor;
    }
  }

  /// <summary>
  /// GUI.color tints both background and content, so this scope affects more than the
  /// background-only and content-only scopes next to it.
  /// </summary>
  public class GuiChangeColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public GuiChangeColor(Color color)
    {
      PreviousColor = GUI.color;
      GUI.color = color;
    }

    public void Dispose()
    {
      GUI.color = PreviousColor;
    }
  }

  public class GuiChangeContentColor : IDisposable
  {
    private Color PreviousColor { get; set; }

    public GuiChangeContentColor(Color color)
    {
      PreviousColor = GUI.contentColor;
      GUI.contentColor = color;
    }

    public void Dispose()
    {
      GUI.contentColor = PreviousColor;
    }
  }

  /// <summary>
  /// Dispose restores the earlier state rather than forcing true, so a scope that enables controls
  /// inside an enclosing disabled scope hands control back still disabled.
  /// </summary>
  public class GuiEnable : IDisposable
  {
    private bool PreviousState { get; set; }

    public GuiEnable(bool enabled)
    {
      PreviousState = GUI.enabled;
      GUI.enabled = enabled;
    }

    public void Dispose()
    {
      GUI.enabled = PreviousState;
    }
  }
}
