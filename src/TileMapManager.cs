/*
 * Loads tile maps from XML resources, caches each parsed grid by map id, and hands out random free
 * cells as world positions. readTileMap must run first: it takes the current id from MapRandomer,
 * parses the file only on a cache miss, and copyto then installs a fresh copy as the working grid.
 * randomXY marks each chosen cell 1 so later picks avoid it, and removeXY clears the cell under a
 * world position so it can be picked again. Cells that are nonzero in the map data are never
 * picked.
 */
using UnityEngine;
using System.Xml;
using System;
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;

public class TileMapManager : Singleton<TileMapManager> {
	
	private int width;
	
	private int height;
	
	private int tilewidth;
	
	private int tileheight;
	
	private int id;

	
	int[,] tiledata;
	
	private Dictionary<int,int[,]> tileDic=new Dictionary<int, int[,]> ();
	private Dictionary<int,int> tilewidthDic=new Dictionary<int, int> ();
	public TileMapManager ()
	{
		
	}
	
	public void  readTileMap(){
		id=Singleton<MapRandomer>.Instance.getCurrentMapId();
		if(tileDic.ContainsKey(id)){
		copyto ();
			return;
		}
		
		XmlDocument doc = new XmlDocument();
		TextAsset td=(TextAsset)Resources.Load("map/map"+id);
		 doc.LoadXml(td.text);
		
		XmlAttributeCollection ac=doc.SelectSingleNode("map").Attributes;
		
		width=int.Parse(ac["width"].Value);
		height=int.Parse (ac["height"].Value);
		tilewidth=int.Parse (ac["tilewidth"].Value);
		
		tileheight=int.Parse (ac["tileheight"].Value);
		tiledata=new int[height,width];
		string sdv=doc.SelectSingleNode("map/layer/data").InnerText;
		
		// The first and last lines of the data text are skipped and the last comma-separated field
		// of each line is dropped; line i fills row i-1.
		string[] sva=sdv.Split('\n');
		for(int i=1;i<sva.Length-1;i++){
			
			string[] svb=sva[i].Split(',');
			for(int j=0;j<svb.Length-1;j++){
				
				 tiledata[i-1,j]=int.Parse(svb[j]);
			}
		}
		
		tileDic.Add(id,tiledata);
		tilewidthDic.Add(id,tilewidth);
		
		copyto ();
	}
	
	private void copyto ()
	{
		
		// Cloning resets every spawn mark each time a map is read; the size and tile width are
		// those of this map, not of the last one parsed.
		tiledata=(int[,])tileDic[id].Clone();
		height=tiledata.GetLength(0);
		width=tiledata.GetLength(1);
		tilewidth=tilewidthDic[id];
	}
	public Vector2 randomXY(ref Vector2 name){
		
		name=new Vector2();
		Vector2 pos=new Vector2();
		int x=UnityEngine.Random.Range(0,width);
		int y=UnityEngine.Random.Range(0,height);
		while(tiledata[y,x]!=0){
			
			x=UnityEngine.Random.Range(0,width);
		y=UnityEngine.Random.Range(0,height);
		}
		name.x=x;
		name.y=y;
		tiledata[y,x]=1;
		// Columns and rows are centred on index 20 and measured in tile widths on both axes, then
		// divided by 100; with tilewidth 64, cell (3, 25) gives (-1056, -352)/100 = (-10.56,
		// -3.52).
		pos.x=(x-20)*tilewidth+tilewidth/2;
		pos.y=(20-y)*tilewidth-tilewidth/2;
		pos.x/=100;
		pos.y/=100;
		
		return pos;
	}
	
	public void removeXY(float x,float y){
		Vector2 v=getXYByPosition(x,y);
		int vx=(int)v.x;
		int vy=(int)v.y;
		if(vx>=0&&vx<width&&vy>=0&&vy<height){
		tiledata[vy,vx]=0;
		}
	}
	
	/// <summary>
	/// Inverse of the spawn mapping in cell units: 0.32 with tilewidth 64 gives x = 32/64+20 = 20.5,
	/// which truncates to the spawn's cell 20.
	/// </summary>
	public  Vector2 getXYByPosition(float x,float y){
		
		x=x*100;
		
		x=x/tilewidth+20;
		
		y=y*100;
		y=20-y/tilewidth;
		
		return new Vector2(x,y);
	}
	
	private void Update ()
	{
	}
}
