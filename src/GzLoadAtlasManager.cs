/*
 * Applies NGUI atlases and sprites to UISprite components and caches each atlas it loads
 * successfully, keyed by name, in a lazily created singleton. Head-border ids are resolved to an
 * atlas name and a sprite name by calling a Lua function. The sprite is then set through
 * SetAtlasAndSprite and hidden when either part can't be found. ClearAtalasBuffer drops the cache
 * so atlases are loaded again on next use.
 */
using System.Collections.Generic;

public class GzLoadAtlasManager
{
    static GzLoadAtlasManager instance = null;

    public static GzLoadAtlasManager Instance {
        get {
            if (instance == null) {
                instance = new GzLoadAtlasManager ();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only successful loads are added, so an atlas that failed to load is tried again on every
    /// request.
    /// </summary>
    public Dictionary<string,UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();

    //根据value 获取 对应的 redborderail
    public string[] GetBorderSpriteMessageById(int id)
    {
        // The Lua function is expected to return the atlas name first and the sprite name second.
        // A null first value means the border id is unknown.
        object[] obj = LuaFramework.Util.CallMethod("HeadBorderDataManager", "GetBorderSpriteMessageById", id);
        if (obj[0]== null )
        {
            return null;
        }
        string[] result = new string[2];
        result[0] = obj[0].ToString();
        result[1] = obj[1].ToString();
        return result;
    }

    public string[] SetSpriteByBorderId(UISprite sprite,int borderId)
    {
        string[] result = GetBorderSpriteMessageById(borderId);
        if (result != null)
        {
            string atlasStr = result[0];
            string spriteStr = result[1];
            bool flag = SetAtlasAndSprite(sprite, atlasStr, spriteStr);
            // The sprite is shown only when both the atlas and the sprite name resolved.
            sprite.gameObject.SetActive(flag);
        }
        else {
            sprite.gameObject.SetActive(false);
        }
        return result;
    }

    public void SetHeadSprite(UISprite sprite, string spriteName, string atlasName = "heroHead")
    {
        SetAtlasAndSprite (sprite, atlasName, spriteName);
    }


    public bool SetAtlasAndSprite(UISprite sprite,string atlasName,string spriteName,string defaultSpriteName = "")
    {
        bool flag = true;
        if (!atlasDic.ContainsKey (atlasName)) {
			UIAtlas atlas = LuaFramework.Util.LoadAtlas (atlasName);
			if (atlas == null) {
				if (Debugger.ifLog) {
					Debugger.LogError (atlasName + "图集不存在");
				}
                // sprite.atlas is left unchanged here, so the check below tests whatever atlas the
                // sprite already had. The result is still false.
                flag = false;
			} else {
				sprite.atlas = atlas;
				atlasDic.Add (atlasName, atlas);
			}
		} else {
			sprite.atlas = atlasDic [atlasName];
		}       

		if (sprite.atlas == null || sprite.atlas.GetSprite (spriteName) == null) {
			if (Debugger.ifLog)
			{
				Debugger.LogError (spriteName + "图片不存在");
			}
            flag = false;
			// Missing sprites fall back to defaultSpriteName, which is empty unless the caller
			// passes one.
			sprite.spriteName = defaultSpriteName;
		}
		else {
			sprite.spriteName = spriteName;
		}
        return flag;
	}

    public void ClearAtalasBuffer()
    {
        atlasDic.Clear();
        
    }

}
