// Stand-in for NGUI's UIPlayTween: referenced from the inspector only.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
