/*
 * Central hot-update settings: file-type tags, the client edition that files must be compatible
 * with, bundle extension and switches, and resource server URLs. GetWebUrl builds the download
 * root by appending the compatible edition and a platform folder to WebUrl. Mutable statics such
 * as the simulation and publish flags can be toggled at runtime, while the const values are fixed
 * at compile time.
 */
using System.Net.NetworkInformation;

public class GzHotUpdateConst
{
    public const bool FILES_WRITE_CLIENT_EDITION = true;//是否需要将客户端版本号写入文件中
    public const string COMPATIBLE_CLIENT_EDITION = "1.5.3";//文件需兼容的客户端版本号
    public const string FILE_TYPE_RES_DATA = "RES_DATA";
    public const string FILE_TYPE_HOT_UPDATE = "HOT_UPDATE";
    public const string FILE_TYPE_NEED_UPDATE = "NEED_UPDATE";//需要更新的文件类型
    public const string FILE_TYPE_DOWN_LOAD_OVER = "DOWNLOAD_OVER";//下载结束
    public static bool USE_NEW_UPDATE_PATH = true;//使用新的热更新目录

    public static string FILE_UNITY3D_EXT = ".unity3d"; //非发布版本需要修改
    //是否修改所有的bundle名都添加后缀unity3d,因为所有的后缀需要统一
    public static bool RUN_BUNDLE_ZIP = true; //非发布版本需要修改

    public const string FILE_CHECK_DATA = "FILE_CHECK_DATA";

    public static bool HotUpdateContainPrefab = true;//热更新是否包含prefab文件夹
    public static bool HotUpdateContainPrefabRunRelease = true;//releaser下，热更新是否包含prefab文件夹
    /// <summary>
    /// This initializer runs once, when the class is initialized, so later changes to
    /// NetConfig.HttpUrl do not reach WebUrl unless it is reassigned.
    /// </summary>
    public static string WebUrl = NetConfig.HttpUrl + "/";//根路径: 与服务器地址同一设置 (GAME_SERVER)
    public const string FILE_TYPE_RELEASE = "FILE_TYPE_RELEASE";
    //测试环境外网访问路径
    public const string WebUrl_PUBLIC_TEST = "http://test.example/gameres/lua_arrow/arrow1.5.0_public/";//当前版本
    public const string WebUrl_DEVELOP = "http://test.example/gameres/lua_arrow/arrow1.5.0/";//当前版本
    public const string WebUrl_RELEASE = "http://resource.example/downloadFile/arrow/hotupdate/arrow1.5.0/";//当前版本

    public static bool IS_PUBLISH_EDITION = false;//是否发版本级别
    public static bool RUN_EXCLUDE_PATHS = false;//是否运行路径过滤
    /// <summary>
    /// Any channel other than iOS falls into the android folder; with WebUrl "H/" the result is
    /// "H/1.5.3/ios/" or "H/1.5.3/android/".
    /// </summary>
    public static string GetWebUrl(){
        string url = GzHotUpdateConst.WebUrl;
        url += COMPATIBLE_CLIENT_EDITION+"/";
        if (Singleton<GzChannel>.Instance.getMainChannel() == ChannelType.Ios)
        {
            url += "ios/";
        }
        else {
            url += "android/";
        }
        return url;
    }
    public static bool SimulationLocalUpdate = false;//模拟热更新，将新资源下载到本地文件
    public static bool Simulation_Phone = false;// 模拟手机，模拟退出游戏按钮功能
    
    /// <summary>
    /// Application.Quit has no effect inside the Unity editor.
    /// </summary>
    public static void ExitApp()
    {
        UnityEngine.Application.Quit();
    }

    public static void gzFlag()
    {
        
    }
}
