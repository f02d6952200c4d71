using UnityEngine;

/// <summary>
/// 角色身体: the node effects (shields, thorns) are put under.
/// </summary>
public class BodyController : MonoBehaviour
{
    public GameObject EffectMask;
}
