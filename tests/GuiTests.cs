using Moon;
using Moon.Gui;
using UnityEngine;
using Xunit;

public class GuiTests
{
    [Fact]
    public void NestedColourScopesPutBackTheColoursThatTheyReplaced()
    {
        Color before = GUI.backgroundColor;
        var red = new Color(1f, 0f, 0f);
        var green = new Color(0f, 1f, 0f);

        using (new GuiChangeBackgroundColor(red))
        {
            using (new GuiBeginHorizontal())
            using (new GuiChangeBackgroundColor(green))
            {
                Assert.Equal(green, GUI.backgroundColor);
            }

            Assert.Equal(red, GUI.backgroundColor);
        }

        Assert.Equal(before, GUI.backgroundColor);
    }

    [Fact]
    public void ImGuiIsOnWhileItHasAClient()
    {
        var manager = new GameObject().AddComponent<ImGuiManager>();
        Assert.False(manager.enabled);

        ImGuiManager.RegisterClient();
        Assert.True(manager.enabled);
        ImGuiManager.UnregisterClient();
        Assert.False(manager.enabled);
    }

    [Fact]
    public void TheExecutionOrderMapAnswersForTheAttributedTypeOnly()
    {
        IMoonDriverExecutionOrderMap map = DefaultMoonDriverExecutionOrderMap.Get();

        Assert.True(map.TryGetExecutionOrderFor(typeof(EarlyDriver), out int order));
        Assert.Equal(-50, order);
        Assert.False(map.TryGetExecutionOrderFor(typeof(LaterDriver), out order));
        Assert.Equal(0, order);
    }

    [DefaultExecutionOrder(-50)]
    private class EarlyDriver : MonoBehaviour
    {
    }

    private class LaterDriver : EarlyDriver
    {
    }
}
