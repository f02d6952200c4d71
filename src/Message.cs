/*
 * Plain message carrying a name, an optional body and an optional type string; only the name is
 * fixed after construction.
 */
using System;

public class Message : IMessage {

    private string m_name;
    private string m_type;
    private Object m_body;

    /// <summary>
    /// The shorter constructors pass null for the missing body and type.
    /// </summary>
    public Message(string name) : this(name, null, null) {	
	}

    public Message(string name, Object body) : this(name, body, null) {
	}

    public Message(string name, Object body, string type) {

        m_name = name;
        m_body = body;
        m_type = type;
	}

    override public string ToString() {

        // Prints "null" for a missing body or type instead of throwing.
        string msg = "Notification Name: " + Name;
        msg += "\nBody:" + ((Body == null) ? "null" : Body.ToString());
        msg += "\nType:" + ((Type == null) ? "null" : Type);
        return msg;
	}

    virtual public string Name {
        get { return m_name; }
    }

    virtual public Object Body {
        get { return m_body; }
		set { m_body = value; }
    }

    virtual public string Type {
        get { return m_type; }
        set { m_type = value; }
    }
}
