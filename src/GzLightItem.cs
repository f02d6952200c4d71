/*
 * Shows one of two GzLightManager sprite names on a UISprite according to lightType, which is kept
 * as 0 or 1. It can also switch the sprite on or off to show one type, all items or none.
 */
using UnityEngine;

public class GzLightItem : MonoBehaviour
{
    public UISprite sprite;

    public int lightType;

    public bool isShow = true;


    public void showType(int type)
    {
        // type % 2 folds any count to 0 or 1, so 5 selects the second sprite name.
        lightType = type % 2;
        refresh();
    }


    public void refresh()
    {
        if (lightType == 0)
        {
            sprite.spriteName = GzLightManager.Cur_Light_Type1;
        }
        else
        {
            sprite.spriteName = GzLightManager.Cur_Light_Type2;

        }
    }
    public void change()
    {
        lightType += 1;
        lightType = lightType % 2;

        showType(lightType);
    }

    public void changeShow()
    {
        sprite.enabled = !sprite.enabled;
    }

    public void showYellow()
    {
        sprite.enabled = lightType == 0;
    }



    public void showPurple()
    {
        sprite.enabled = lightType == 1;
    }

    public void showAll()
    {
        sprite.enabled = true;
    }

    public void hideAll()
    {
        sprite.enabled = false;

    }
}
