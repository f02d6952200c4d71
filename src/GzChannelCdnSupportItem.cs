/*
 * One row of the channel CDN table. canCDN is true only when supportType is 1, and getMessage
 * joins the fields for logging.
 */
using UnityEngine;

public class GzChannelCdnSupportItem
{
    public string channelType;
    public string subType;
    public int supportType;
    public string path;
    public string testPath;


    public int defaultToutiaoWeight;

    public string getMessage() {
        return "channelType" + channelType + " : " + subType + " : " + supportType + " : " + path;
    }

    public bool canCDN() {
        return supportType == 1;
    }

}
