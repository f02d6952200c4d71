// Stand-in for NGUI's UIWidgetContainer: base of NGUI's interactive components.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
