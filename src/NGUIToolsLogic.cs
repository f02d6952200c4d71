/*
 * Positions NGUI widgets by their own size: the height methods set local y to minus half the
 * height, and the alignment methods set local x to half the width, each with an optional extra
 * offset and with the other coordinates left unchanged.
 */
using UnityEngine;

public class NGUIToolsLogic {

    public static void checkUIWidgetHeightMid(UIWidget uiwidget) {
        Vector3 newPos = uiwidget.transform.localPosition;
        // Integer division truncates toward zero, so height 101 gives y = -50; in the overload
        // below, height 100 with topSpead 10 gives -60.
        newPos.y = -uiwidget.height / 2;
        uiwidget.transform.localPosition = newPos;
    }

    public static void checkUIWidgetHeightMid(UIWidget uiwidget, int topSpead)
    {
        Vector3 newPos = uiwidget.transform.localPosition;
        newPos.y = -uiwidget.height / 2-topSpead;
        uiwidget.transform.localPosition = newPos;
    }


    public static void checkUIWidgetLeftAlignment(UIWidget uiwidget)
    {
        Vector3 newPos = uiwidget.transform.localPosition;
        newPos.x = uiwidget.width / 2;
        uiwidget.transform.localPosition = newPos;
    }


    public static void checkUIWidgetLeftAlignment(UIWidget uiwidget, int leftSpead) {
        Vector3 newPos = uiwidget.transform.localPosition;

        // Sets x to half the width plus leftSpead.
        newPos.x = uiwidget.width / 2+leftSpead;
        uiwidget.transform.localPosition = newPos;
    }
}
