// Stand-in for NGUI's TweenTransform: moves the object from the `from` transform (or where it started) to the `to` one.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    bool mCaptured;
    Vector3 mPos;
    Quaternion mRot;
    Vector3 mScale;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform t = transform;
        if (!mCaptured)
        {
            mCaptured = true;
            mPos = t.position;
            mRot = t.rotation;
            mScale = t.localScale;
        }
        Vector3 pos = from != null ? from.position : mPos;
        Quaternion rot = from != null ? from.rotation : mRot;
        Vector3 scale = from != null ? from.localScale : mScale;
        t.position = Vector3.LerpUnclamped(pos, to.position, factor);
        t.localScale = Vector3.LerpUnclamped(scale, to.localScale, factor);
        t.rotation = Quaternion.Slerp(rot, to.rotation, factor);
    }
}
