/// <summary>
/// TeamTipsSelected 按钮回调：mode 为 setTips 的提示类型，button 0 取消 1 确认。
/// </summary>
public delegate void ButtonCallback(int mode, int button);
