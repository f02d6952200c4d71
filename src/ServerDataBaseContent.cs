/*
 * Base fields for server replies; code stays -1 unless set.
 */
using UnityEngine;

public class ServerDataBaseContent
{    
    public int    key;
    public int    code = -1;
    public string message = string.Empty;
}
