/*
 * Builds a share picture by stamping digit textures onto a template from Resources. It writes the
 * result as PNG to share.png under the persistent data path and returns that path, or an empty
 * string if the template is missing. merageRank and merageScore differ only in template, positions
 * and numbers. Both write the same file, so each call replaces the previous picture, and draw does
 * the per-digit pixel merging.
 */
using UnityEngine;
using System.Text;
using System.IO;

/// <summary>
/// 合成图片
/// </summary>
public class MerageImage : Singleton<MerageImage>{

	/// <summary>
	/// Rank digits come from Image/num1 at 52-pixel spacing around x 375. Kill digits come from
	/// Image/num2 at 28-pixel spacing around x 490.
	/// </summary>
	public string merageRank(int nRank, int nKill)
	{
		Texture2D imageRank = Resources.Load<Texture2D>("Image/share2");

		if (imageRank == null)
		{
			Debugger.Log("Null");
			return string.Empty;
		}

		Debugger.Log("OK");

		int xPos = 375;
		int yPos = 870;
		int nLen = nRank.ToString().Length;
		int xTop = 0;
		int nGap = 52;//数字间距

		// Centers the digit run on xPos. For rank 123 (odd), xTop = 375 - 13 - 52 = 310, putting
		// digits at 310, 362 and 414. For 42 (even), xTop = 375 - 52 + 13 = 336.
		if (nLen % 2 == 0)
		{
			xTop = xPos - (nLen / 2 * nGap) + (nGap / 4);
		}
		else
		{
			xTop = xPos - (nGap / 4) - (nLen / 2 * nGap);
		}

		for (int i = 0;i < nLen; i++)
		{
			// Peels digits from the most significant: 123 gives scale 100, digit 1, remainder 23;
			// then scale 10 gives 2, and scale 1 gives 3.
			int scalTemp = (int)Mathf.Pow(10F, nLen - i - 1);
			int num = (int)(nRank / scalTemp);
			string tempUrl = new StringBuilder("Image/num1/").Append(num).ToString();
			nRank = (int)(nRank % scalTemp);
			Debugger.Log(new StringBuilder("tracer : num img path is ").Append(tempUrl).ToString());

			// If a digit texture fails to load, draw skips it and leaves a gap at that position.
			Texture2D tNum = Resources.Load<Texture2D>(tempUrl);

			draw(imageRank, tNum, new Vector2(xTop + i * nGap, yPos));
		}

		xPos = 490;
		yPos = 795;
		nLen = nKill.ToString().Length;
		nGap = 28;//数字间距

		if (nLen % 2 == 0)
		{
			xTop = xPos - (nLen / 2 * nGap) + (nGap / 4);
		}
		else
		{
			xTop = xPos - (nGap / 4) - (nLen / 2 * nGap);
		}

		for (int i = 0;i < nLen; i++)
		{
			int scalTemp = (int)Mathf.Pow(10F, nLen - i - 1);
			int num = (int)(nKill / scalTemp);
			string tempUrl = (new StringBuilder("Image/num2/")).Append(num).ToString();
			nKill = (int)(nKill % scalTemp);
			Debugger.Log(new StringBuilder("tracer : num img path is ").Append(tempUrl).ToString());

			Texture2D tNum = Resources.Load<Texture2D>(tempUrl);

			draw(imageRank, tNum, new Vector2(xTop + i * nGap, yPos));
		}

		// The template was edited in memory; unloading it after the PNG is written discards those
		// edits.
		byte[] basefile = imageRank.EncodeToPNG();

		string PATH = new StringBuilder(Application.persistentDataPath).Append("/").Append("share.png").ToString();

		FileStream file = File.Open(PATH, FileMode.Create);
		if (Debugger.ifLog)
		{
			Debugger.Log("图片路径 : "+Application.persistentDataPath);
		}
		BinaryWriter writer = new BinaryWriter(file);

		writer.Write(basefile);
		file.Close();
		Resources.UnloadAsset(imageRank);

		return PATH;
	}

	/// <summary>
	/// Same flow as merageRank on the Image/share template: score digits at y 860 and percent
	/// digits at y 775, both centered on x 375.
	/// </summary>
	public string merageScore(int score, int percent){

		Texture2D imageScore = Resources.Load<Texture2D>("Image/share");
		
		if (imageScore == null)
		{
			Debugger.Log("Null");
			return string.Empty;
		}
		
		Debugger.Log("OK");
		
		int xPos = 375;
		int yPos = 860;
		int nLen = score.ToString().Length;
		int xTop = 0;
		int nGap = 52;//数字间距
		
		if (nLen % 2 == 0)
		{
			xTop = xPos - (nLen / 2 * nGap) + (nGap / 4);
		}
		else
		{
			xTop = xPos - (nGap / 4) - (nLen / 2 * nGap);
		}
		
		for (int i = 0;i < nLen; i++)
		{
			int scalTemp = (int)Mathf.Pow(10F, nLen - i - 1);
			int num = (int)(score / scalTemp);
			string tempUrl = new StringBuilder("Image/num1/").Append(num).ToString();
			score = (int)(score % scalTemp);
			Debugger.Log(new StringBuilder("tracer : num img path is ").Append(tempUrl).ToString());
			
			Texture2D tNum = Resources.Load<Texture2D>(tempUrl);
			
			draw(imageScore, tNum, new Vector2(xTop + i * nGap, yPos));
		}

		xPos = 375;
		yPos = 775;
		nLen = percent.ToString().Length;
		nGap = 28;//数字间距
		
		if (nLen % 2 == 0)
		{
			xTop = xPos - (nLen / 2 * nGap) + (nGap / 4);
		}
		else
		{
			xTop = xPos - (nGap / 4) - (nLen / 2 * nGap);
		}
		
		for (int i = 0;i < nLen; i++)
		{
			int scalTemp = (int)Mathf.Pow(10F, nLen - i - 1);
			int num = (int)(percent / scalTemp);
			string tempUrl = new StringBuilder("Image/num2/").Append(num).ToString();
			percent = (int)(percent % scalTemp);
			Debugger.Log(new StringBuilder("tracer : num img path is ").Append(tempUrl).ToString());
			
			Texture2D tNum = Resources.Load<Texture2D>(tempUrl);
			
			draw(imageScore, tNum, new Vector2(xTop + i * nGap, yPos));
		}


		byte[] basefile = imageScore.EncodeToPNG();
		
		string PATH = new StringBuilder(Application.persistentDataPath).Append("/").Append("share.png").ToString();
		FileStream file = File.Open(PATH, FileMode.Create);
		
		BinaryWriter writer = new BinaryWriter(file);
		
		writer.Write(basefile);
		file.Close();
		Resources.UnloadAsset(imageScore);
		
		return PATH;
	}

	/// <summary>
	/// 合成图片
	/// </summary>
	/// <param name="background">背景图片</param>
	/// <param name="tex">需要绘制的图片</param>
	/// <param name="pos">绘制坐标</param>
	private void draw(Texture2D background, Texture2D tex, Vector2 pos)
	{
		int x = (int)pos.x;
		int y = (int)pos.y;
		
		if (tex == null)
		{
			Debugger.Log("tracer : tex is null");
			return;
		}

		// Both arrays are row-major from the bottom-left, so pos is the digit's lower-left corner.
		// Both textures must be readable, and the digit must lie inside the background, or the
		// index below goes out of range.
		Color32[] numColors = tex.GetPixels32(0);
		Color32[] backgroundColors = background.GetPixels32(0);


		for (int i = 0; i < tex.height; i++)
		{  
			for (int j = 0; j < tex.width; j++)
			{  
				// Only fully transparent pixels take the background colour; partly transparent
				// ones overwrite it without blending.
				if (numColors[i * tex.width + j].a == 0)
				{

					numColors[i * tex.width + j] = backgroundColors[(y + i) * background.width + (x + j)];  

				}  
			}  
		}

		// Writes the merged block back in one call; the change stays in memory until EncodeToPNG
		// reads it.
		background.SetPixels32(x, y, tex.width, tex.height, numColors);

		Resources.UnloadAsset(tex);  
	}
}
