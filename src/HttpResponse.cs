/// <summary>
/// Holds one HTTP result: success flag, code, body bytes, length, request id, error text.
/// </summary>
public class HttpResponse
{
    public bool bSuc = false;
    public long lResultCode = 0;
    public byte[] aContent = null;
    public int nContentLen = 0;
    public string szReqTaskGuid = string.Empty;
    public string szErrorStr = string.Empty;
}
