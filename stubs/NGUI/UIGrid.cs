// Stand-in for NGUI's UIGrid: keeps its children in sibling order; Reposition lays nothing out.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;

    void Update()
    {
        if (repositionNow) Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
    }

    // position of the child among the grid's children, -1 if it is not one of them
    public int GetIndex(Transform trans)
    {
        return trans != null && trans.parent == transform ? trans.GetSiblingIndex() : -1;
    }
}
