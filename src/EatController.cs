using UnityEngine;

/// <summary>
/// 吃东西的范围 (the hero's "box_eat" child): the magnet skill widens it.
/// </summary>
public class EatController : MonoBehaviour
{
    public float m_scale = 1f;

    public void setScale(float scale)
    {
        m_scale = scale;
        transform.localScale = Vector3.one * scale;
    }
}
