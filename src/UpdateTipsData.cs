/// <summary>
/// Data shapes for the update-tip server reply, with the payload under data.
/// </summary>
public class UpdateTipsContent
{
		public string channelDownload;
		public string clientVersion;
		public string title;
		public string content;
		public int quantum;
}

public class UpdateTipsData :ServerDataBaseContent
{
		public UpdateTipsContent data;
}
