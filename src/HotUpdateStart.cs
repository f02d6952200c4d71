/*
 * Implements the hot-update UI interface on a TestViewHotUpdate component by forwarding each call
 * to the view returned by getView. getView looks up the HotUpdateStart component on the same
 * GameObject once and caches it, so the forwarded calls run this component's inherited view logic;
 * Close and hideAll act on the inherited container directly.
 */
using UnityEngine;



public class HotUpdateStart : TestViewHotUpdate,GzHotUpdateUIInterface
{
    private TestViewHotUpdate testUI;

    public HotUpdateStart() : base()  {
    }


    public void UpdateTotalBytesReceived(long value)
    {
        getView().UpdateTotalBytesReceived(value);
    }

    public void hideAll()
    {
        hideAllLogic();
    }



    public void OpenTipOfReZip(int value)
    {
        getView().OpenTipOfReZip(value);
    }

    public void OpenTipOfLoadBundlePanel(int value)
    {
        getView().OpenTipOfLoadBundlePanel(value);
    }

    public void Close()
    {
        this.allContainer.SetActive(false);
    }

    public void SetUpdateSize(long value, int fileCount)
    {
        getView().SetUpdateSize(value, fileCount);
    }

    /// <summary>
    /// Has no body, so this interface call has no effect here.
    /// </summary>
    public void setShowTypeHotUpdate()
    {
    }

    public void showCheckFailPanel()
    {
        getView().showCheckFailPanel();
    }

    public void SetNetWrodSpeed(string value)
    {
        getView().SetNetWrodSpeed(value);
    }

    public void showCheckHotUpdate()
    {
        getView().showCheckHotUpdateSubLogic();
    }

    /// <summary>
    /// GetComponent runs only while the cached field is null; once it is found, every later call
    /// reuses it.
    /// </summary>
    public TestViewHotUpdate getView()
    {
        if (testUI == null)
        {
            testUI = GetComponent<HotUpdateStart>();
        }
        return testUI;
    }

    public void UpdateTotal()
    {
        getView().UpdateTotal();
    }

    public void beginDownload()
    {

        getView().showBarLogic(true);
    }

    public void UpdateDownloadBar()
    {

        getView().UpdateDownloadBar();
    }
}
