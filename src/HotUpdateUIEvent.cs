/*
 * Gives the hot-update process one static entry point for UI updates. Most methods forward to
 * whatever GzHotUpdateUIInterface is stored in uiInterface, which TestViewHotUpdate.Start sets to
 * its TestHotUpdateUI; the two size methods instead write straight into the HotUpdateData
 * singleton.
 */
using UnityEngine;

using LuaFramework;

public class HotUpdateUIEvent
{
    /// <summary>
    /// Must be assigned before any forwarding method runs; while it is null, every forwarding call
    /// throws NullReferenceException.
    /// </summary>
    public static GzHotUpdateUIInterface uiInterface = null;
    public static HotUpdateData hotUpdateData = HotUpdateData.Instance();

    public static void UpdateTotalBytesReceived(long value)
    {
        uiInterface.UpdateTotalBytesReceived(value);
    }

    public static void hideAll()
    {
        uiInterface.hideAll();
    }


    public static void OpenTipOfReZip(int value)
    {
        uiInterface.OpenTipOfReZip(value);
    }

    public static void OpenTipOfLoadBundlePanel(int value)
    {
        uiInterface.OpenTipOfLoadBundlePanel(value);
    }

    public static void Close()
    {


        uiInterface.Close();

    }

    public static void SetUpdateSize(long value, int count)
    {
        uiInterface.SetUpdateSize(value, count);
    }

    public static void setShowTypeHotUpdate()
    {
        uiInterface.setShowTypeHotUpdate();
    }

    public static void showCheckFailPanel()
    {
        uiInterface.showCheckFailPanel();
    }

    public static void SetNetWrodSpeed(string value)
    {
        uiInterface.SetNetWrodSpeed(value);
    }

    public static void showCheckHotUpdate()
    {
        uiInterface.showCheckHotUpdate();
    }

    public static void UpdateTotal()
    {
        uiInterface.UpdateTotal();
    }


    public static void beginDownload()
    {
        uiInterface.beginDownload();
    }

    /// <summary>
    /// Has no body, so calling it has no effect.
    /// </summary>
    public static void showCheckFiles()
    {
    }



    /// <summary>
    /// 设置当前更新的文件总大小
    /// </summary>
    /// <param name="value"></param>
    public static void UpdateTotalBytesOfOneFile(long value)
    {
        // Does not go through uiInterface, so it does not depend on any view having registered.
        HotUpdateData.Instance().setOneFileSize(value);
    }

    /// <summary>
    /// 设置此次更新总大小
    /// </summary>
    /// <param name="value"></param>
    public static void UpdateTotalBytesOfFile(long value)
    {
        // Also goes straight to the HotUpdateData singleton rather than through uiInterface.
        HotUpdateData.Instance().addFileSize(value);
    }
}
