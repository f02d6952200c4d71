/*
 * Root group type; clear does nothing until a subclass overrides it.
 */
using UnityEngine;
public abstract class ABS_BaseSystemOfGroup
{
	public virtual void clear()
	{
	}
}
