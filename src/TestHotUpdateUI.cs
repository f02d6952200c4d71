/*
 * Implements GzHotUpdateUIInterface as a plain object that forwards to the TestViewHotUpdate
 * component on the GameObject in go. TestViewHotUpdate creates one of these, sets go to its own
 * GameObject in Start and registers it in HotUpdateUIEvent, so calls arrive through that
 * registration.
 */
using UnityEngine;

public class TestHotUpdateUI:GzHotUpdateUIInterface
{

    private TestViewHotUpdate _view;
    public GameObject go=null;

    public TestHotUpdateUI():base() 
    {

    }
   
    /// <summary>
    /// Does nothing here, unlike HotUpdateStart.Close, which hides the container.
    /// </summary>
    public void Close()
    {

    }

    public void hideAll()
    {
        getView().hideAllLogic();
    }

    /// <summary>
    /// Returns null until go is set; the component is looked up once and cached, and while go is
    /// null every forwarding method dereferences null.
    /// </summary>
    public TestViewHotUpdate getView()
    {
        if (_view == null && go!=null)
        {
            _view = go.GetComponent<TestViewHotUpdate>();
        }
        return _view;
    }


    public void SetNetWrodSpeed(string value)
    {
        getView().SetNetWrodSpeed(value);
    }

    public void SetUpdateSize(long value, int fileCount)
    {
        getView().SetUpdateSize(value,fileCount);
    }
    public void OpenTipOfLoadBundlePanel(int value)
    {
        getView().OpenTipOfLoadBundlePanel(value);
    }

    public void OpenTipOfReZip(int value)
    {
        getView().OpenTipOfReZip(value);
    }

    public void setShowTypeHotUpdate()
    {
    }

    public void showCheckFailPanel()
    {
        getView().showCheckFailPanel();
    }

    public void UpdateTotalBytesReceived(long value)
    {
        getView().UpdateTotalBytesReceived(value);
    }


    public void showCheckHotUpdate()
    {
        getView().showCheckHotUpdateSubLogic();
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
