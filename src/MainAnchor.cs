/*
 * Snaps a GameObject to a screen corner. getNeedType finds the index of the nearest anchor in
 * list, and getPositonOfPositionType turns that index into a corner offset of
 * ExplodedSystem.instance.defaultPosition. Because of this, the order of list must follow the
 * corner values.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainAnchor : MonoBehaviour 
{
    public static MainAnchor instance;

    public int LEFT_TOP;
    public int LEFT_BOTTOM = 1;
    public int RIGHT_TOP = 2;
    public int RIGHT_BOTTOM = 3;

    public List<GameObject> list = new List<GameObject>();


    void Start()
    {
        instance = this;
    }
    void Update()
    {

    }

    public int getNeedType(GameObject go)
    {
        int k = -1;
        float tempDis = -1;
        float d = -1;

        for (int i = 0; i < list.Count; i++)
        {
            // Vector2.Distance drops z. Only a strictly smaller distance replaces the best, so
            // ties keep the earlier index, and an empty list returns -1.
            d = Vector2.Distance(go.transform.position, list[i].gameObject.transform.position);
            if (k == -1)
            {
                k = i;
                tempDis = d;
            }
            else
            {
                if (d < tempDis)
                {
                    k = i;
                    tempDis = d;
                }
            }
        }
        return k;
    }

    public Vector3 getPositonOfPositionType(int positionType)
    {
        int distance = ExplodedSystem.instance.defaultPosition;
        Vector3 v = new Vector3();

        // With defaultPosition 100, RIGHT_BOTTOM (3) gives (100, -100, 0); a type matching no
        // corner, such as -1, gives the zero vector.
        if (positionType == LEFT_TOP)
        {
            v.x = -distance;
            v.y = distance;
        }else if (positionType == LEFT_BOTTOM)
        {
            v.x = -distance;
            v.y = -distance;
        }
        else if (positionType == RIGHT_TOP)
        {
            v.x = distance;
            v.y = distance;
        }
        else if (positionType == RIGHT_BOTTOM)
        {
            v.x = distance;
            v.y = -distance;
        }

        return v;
    }

    public Vector3 getPositionOfGameObject(GameObject go)
    {
        int k = getNeedType(go);
        return getPositonOfPositionType(k);
    }
}
