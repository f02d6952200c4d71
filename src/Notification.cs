/*
 * Carries a notification's sender component, its name string and an optional payload; the
 * two-argument constructor leaves data null.
 */
using UnityEngine;

public class Notification  {
    //发消息的人
    public Component sender;
    //类型
	public string name;
    //数据
    public object data;

    public Notification(Component aSender, string aName) { sender = aSender; name = aName; data = null; }
    public Notification(Component aSender, string aName, object aData) { sender = aSender; name = aName; data = aData; }
}
