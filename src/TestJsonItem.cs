/// <summary>
/// Two-field sample object; printMessage logs both values at error level.
/// </summary>
public class TestJsonItem
{
    public string a = "a";
    public string gzname = "gz";
    public TestJsonItem()
    {

    }

    public void printMessage()
    {
        UnityEngine.Debug.LogError("a"+a + ":"+ gzname);
    }
}
