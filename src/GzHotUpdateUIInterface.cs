/// <summary>
/// The hot-update screen as HotUpdateUIEvent drives it.
/// </summary>
public interface GzHotUpdateUIInterface {
    /// <summary>
    /// Gets the running count of received bytes during the download.
    /// </summary>
    void UpdateTotalBytesReceived(long value);
    void hideAll();
    void OpenTipOfReZip(int value);
    void OpenTipOfLoadBundlePanel(int value);
    void Close();
    /// <summary>
    /// Gets the size of the pending update and the number of files in it.
    /// </summary>
    void SetUpdateSize(long value, int fileCount);
    void setShowTypeHotUpdate();
    void showCheckFailPanel();
    /// <summary>
    /// Gets the download speed as text that is already formatted.
    /// </summary>
    void SetNetWrodSpeed(string value);
    void showCheckHotUpdate();
    void UpdateTotal();
    void beginDownload();
}
