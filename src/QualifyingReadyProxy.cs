/*
 * Holds no state and does no work; the ready panel only constructs it.
 */
using UnityEngine;
using LitJson;

public class QualifyingReadyProxy
{
	public QualifyingReadyProxy()
	{
	}
}
