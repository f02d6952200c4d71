/*
 * Declares an empty class whose only member is a constructor that calls the object base
 * constructor.
 */
using UnityEngine;


public class LuaHotUpdate
{
    public LuaHotUpdate()
     : base()
    {
    }


}
