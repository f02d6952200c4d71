/*
 * String keys for client error events, as compile-time constants copied into their use sites.
 */
using UnityEngine;

public class GzTkConstant {

	public const string ERROR_KEY_NULL_PLAYER_EVENT = "NULL_PLAYER_EVENT";
	public const string CLIENT_ERROR_GZTK = "CLIENT_ERROR_GZTK";
	public const string ERROR_KEY_NULL_PREFAB = "ERROR_KEY_NULL_PREFAB";

}
