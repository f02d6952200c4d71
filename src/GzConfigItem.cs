/*
 * Config with one integer setting, default 3, and version fixed at "1.0"; getMessage appends the
 * value directly after its name.
 */
using UnityEngine;

public class GzConfigItem : GzConfigInterface  {

    public GzConfigItem() : base("1.0")
    {
        
    }

    public int AD_INSERT_AD_OF_GAME_OVER_COUNT = 3;


    public override string getMessage()
    {
        return "AD_INSERT_AD_OF_GAME_OVER_COUNT" + AD_INSERT_AD_OF_GAME_OVER_COUNT;
    }

}
