/*
 * Both getters fill their list on the first call and afterwards return the same list object, so
 * changes a caller makes to it are seen by every later caller. readRows drops the header, blank
 * lines and rows with an empty first column. toInt maps a missing or non-numeric cell to 0. A
 * table that yields no rows is read again on every call, because an empty list counts as not
 * loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商店商品表：钻石商品 CSV/diamond_config，金币商品 CSV/gold_config，首次取用时读入并缓存。
/// 第 0 行为表头，列用 tab 分隔，顺序同 DiamondItemData / GlodItemData 的字段。
/// </summary>
public class StoreDataManager : Singleton<StoreDataManager>
{
    private List<DiamondItemData> mDiamondDataList = new List<DiamondItemData>();
    private List<GlodItemData> mGlodDataList = new List<GlodItemData>();

    public List<DiamondItemData> getDiamondDataList()
    {
        if (mDiamondDataList.Count > 0)
            return mDiamondDataList;

        foreach (string[] cols in readRows("CSV/diamond_config"))
        {
            DiamondItemData item = new DiamondItemData();
            item.id = cols[0];
            item.count = toInt(cols, 1);
            // Missing trailing columns fall back to an empty string or 0. For example, the row
            // "a\t5" gives id a, count 5, an empty price and picId 0.
            item.price = cols.Length > 2 ? cols[2] : string.Empty;
            item.picId = toInt(cols, 3);
            item.tag = toInt(cols, 4);
            item.type = toInt(cols, 5);
            item.isShow = toInt(cols, 6);
            item.zhekou = cols.Length > 7 ? cols[7] : string.Empty;
            item.cardType = toInt(cols, 8);
            item.weekCardcount = toInt(cols, 9);
            mDiamondDataList.Add(item);
        }
        return mDiamondDataList;
    }

    public List<GlodItemData> getGlodDataList()
    {
        if (mGlodDataList.Count > 0)
            return mGlodDataList;

        foreach (string[] cols in readRows("CSV/gold_config"))
        {
            GlodItemData item = new GlodItemData();
            item.id = cols[0];
            item.count = toInt(cols, 1);
            item.consumeDiamond = toInt(cols, 2);
            item.picId = toInt(cols, 3);
            item.tag = toInt(cols, 4);
            item.zhekou = cols.Length > 5 ? cols[5] : string.Empty;
            mGlodDataList.Add(item);
        }
        return mGlodDataList;
    }

    private List<string[]> readRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            Debugger.LogError("商店配置不存在 " + path);
            return rows;
        }
        string[] lines = asset.text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            // Split('\n') leaves the '\r' of Windows line endings at the end of each line, and
            // that would otherwise end up in the last column.
            string line = lines[i].TrimEnd('\r');
            if (line == string.Empty)
                continue;
            string[] cols = line.Split('\t');
            // A row whose id column is empty is skipped even when its other cells hold data.
            if (cols[0] == string.Empty)
                continue;
            rows.Add(cols);
        }
        return rows;
    }

    private int toInt(string[] cols, int index)
    {
        int value = 0;
        if (index < cols.Length)
            int.TryParse(cols[index], out value);
        return value;
    }
}
