/*
 * Checks that UIManager pushes a screen onto its stack once, under the configured UI root, and
 * removes it on pop, and that LanguageManager resolves text ids in the system language.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The core classes the jobs rest on: UIManager, LanguageManager.
/// </summary>
public class CoreTests
{
    [Fact]
    public void UIManager_OpensAScreenOnceOnTopAndPopsIt()
    {
        TestEnv.Fresh();
        // The stack is static, so screens left by earlier tests are cleared for the stack-top
        // checks to start empty.
        UIManager.m_stack.Clear();
        GameObject root = new GameObject("UI Root");
        Singleton<GameValues>.Instance.UIRoot = root;

        UIClass screen = UIManager.CreateUI(UIType.UI_GuideEnd);
        Assert.Equal(UIType.UI_GuideEnd, UIManager.GetStackTopUIType());
        Assert.Same(root.transform, screen.obj.transform.parent);
        Assert.NotNull(screen.obj.GetComponent<GuideEndControl>().tips);
        // Opening the same type again returns null and pushes nothing, so the stack keeps one
        // entry.
        Assert.Null(UIManager.CreateUI(UIType.UI_GuideEnd));
        Assert.Single(UIManager.m_stack);

        UIManager.PopUI();
        // Unity destroys the popped object at the end of the frame, so the null check needs one
        // frame first.
        TestEnv.Frames(1);
        Assert.Equal(UIType.UI_Null, UIManager.GetStackTopUIType());
        Assert.True(screen.obj == null);
    }

    [Fact]
    public void LanguageManager_FindsTextsInTheSystemLanguage()
    {
        TestEnv.Fresh();
        LanguageManager language = Singleton<LanguageManager>.Instance;
        language.OnStart();

        Assert.Equal(SystemLanguage.English, language.getLanguageType());
        Assert.Equal((int)SystemLanguage.English, Singleton<NativeDataManager>.Instance.GetLanguage());
        Assert.Equal("Checking for updates", language.getLanguageByTID("check_update"));
    }
}
