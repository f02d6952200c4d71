using UnityEngine;
using LitJson;

/// <summary>
//  使用jason数据结构序列化发包内容
/// </summary>
public class SkinData : Serialize
{
    //皮肤id
    public int id = 0;
    //是否解锁，0否，1是
    public int unlock = 0;

    public SkinData()
    { }
}
