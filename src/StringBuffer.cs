using System.Text;

/// <summary>
/// Line buffer for the debug messages: each append is one line, prefixed with the space set by
/// setSpace; appendNotChange stays on the current line.
/// </summary>
public class StringBuffer
{
    private StringBuilder m_sb = new StringBuilder();
    private string m_space = string.Empty;

    // 不需要记录 ReturnData 信息时只建空的
    public static bool isCreateEmptySB()
    {
        return !LogManage.CREATE_RETURN_DATA_STRING_BUFFER;
    }

    public static StringBuffer getStringBufferOfGetMessage()
    {
        return new StringBuffer();
    }

    public static StringBuffer getStringBufferOfReturnData()
    {
        return new StringBuffer();
    }

    public void clear()
    {
        m_sb.Length = 0;
    }

    public void setSpace(string space)
    {
        m_space = space == null ? string.Empty : space;
    }

    // 空行
    public void append()
    {
        m_sb.Append('\n');
    }

    public void append(object value)
    {
        m_sb.Append(m_space).Append(value).Append('\n');
    }

    // 不换行
    public void appendNotChange(object value)
    {
        m_sb.Append(value);
    }

    // NGUI 颜色标记
    public void appendOfColor(object value, string color)
    {
        append("[" + color + "]" + value + "[-]");
    }

    public string getMessage()
    {
        return m_sb.ToString();
    }

    // 去掉换行
    public string getMessageOfNotChange()
    {
        return m_sb.ToString().Replace("\n", string.Empty);
    }

    // 换行换成空格，成为一行
    public string getMessageOfReplaceLine()
    {
        return m_sb.ToString().Replace('\n', ' ');
    }

    public override string ToString()
    {
        return getMessage();
    }
}
