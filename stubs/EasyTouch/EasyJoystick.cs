// Stands in for EasyTouch's EasyJoystick (the on-screen stick asset): while the thumb holds the stick in a direction
// (JoystickTouch, each axis -1..1), the stick's axis is that direction times speed, and each frame it moves the
// transforms it controls by the axis: the X axis along the world's x, the Y axis along the world's z (the ground).
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Vector2 speed = Vector2.one;
    /// <summary>The transforms the stick's X and Y axes move.</summary>
    public Transform XAxisTransform;
    public Transform YAxisTransform;
    /// <summary>Where the thumb holds the stick, each axis -1..1; zero when it is let go.</summary>
    public Vector2 JoystickTouch;

    public Vector2 JoystickAxis
    {
        get { return new Vector2(JoystickTouch.x * speed.x, JoystickTouch.y * speed.y); }
    }

    void Update()
    {
        Vector2 axis = JoystickAxis;
        if (XAxisTransform != null && axis.x != 0f)
            XAxisTransform.position = XAxisTransform.position + new Vector3(axis.x * Time.deltaTime, 0f, 0f);
        if (YAxisTransform != null && axis.y != 0f)
            YAxisTransform.position = YAxisTransform.position + new Vector3(0f, 0f, axis.y * Time.deltaTime);
    }
}
