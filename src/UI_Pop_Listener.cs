/// <summary>
/// 界面出栈后重新处于栈顶时，UIManager.PopUI 通知该界面刷新。
/// </summary>
public interface UI_Pop_Listener
{
    void popUIOfShowThis();
}
