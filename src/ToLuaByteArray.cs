/// <summary>
/// The bytes of a json asset, handed to Lua as one object (FileTools.LoadJsonAsset).
/// </summary>
public class ToLuaByteArray
{
    public byte[] byteArray;
}
