/*
 * Exercises the game's keyed and ordered containers: maps that replace by key, vectors that sort
 * by getIndex, groups that flatten nested items, and OrderByFunction's sort.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The keyed and ordered containers (ABS_System*), KeyValue and OrderByFunction.
/// </summary>
public class DataSystemTests
{
    // an item with a sort index, as the containers expect of ABS_OrderByItem entries
    class Ranked : ABS_SystemItemData, ABS_OrderByItem
    {
        /// <summary>
        /// Ranked serves as both a container item and a sortable item, so one class feeds the
        /// vectors and OrderByFunction alike.
        /// </summary>
        readonly string key; readonly int index;
        public Ranked(string key, int index) { this.key = key; this.index = index; }
        public string getKey() { return key; }
        public string getMessage() { return key; }
        public int getIndex() { return index; }
    }

    /// <summary>
    /// Each item is cast to ABS_SystemItemData, so a list holding anything else throws here rather
    /// than yielding a key.
    /// </summary>
    static string Keys<T>(List<T> items) where T : class
    {
        List<string> keys = new List<string>();
        foreach (T item in items) keys.Add(((ABS_SystemItemData)item).getKey());
        return string.Join(",", keys);
    }

    [Fact]
    public void Map_FindsTheLastValuePutUnderAKey()
    {
        DefaultSystemOfMap map = new DefaultSystemOfMap();
        map.putData("hero", "1");
        map.putData("hero", "2");
        map.putData(new KeyValue(7, 9));

        // The second "hero" put replaces the first: only "hero" and 7 are counted, and the lookup
        // sees "2".
        Assert.Equal(2, map.size());
        Assert.Equal("2", map.getKeyValueOfKey("hero").getValue());
        // An int key is found by the same int, and its value reads back as an int.
        Assert.Equal(9, map.getKeyValueOfKey(7).getValueOfInt());
        Assert.Null(map.getKeyValueOfKey("missing"));
    }

    [Fact]
    public void Vector_KeepsIndexedItemsInOrderAndFindsThemByPositionAndKey()
    {
        DefaultSystemOfVector list = new DefaultSystemOfVector();
        list.putData(new Ranked("c", 3));
        list.putData(new Ranked("a", 1));
        list.putData(new Ranked("b1", 2));
        list.putData(new Ranked("b2", 2));
        // A null put adds nothing: the list below still has four items, and position 4 is empty.
        list.putData(null);

        // Items are ordered by index, and ties keep their insertion order, so b1 stays ahead of
        // b2.
        Assert.Equal("a,b1,b2,c", Keys(list.getAllData()));
        Assert.Equal("b1", list.getSystemItemDataOfIndex(1).getKey());
        Assert.Null(list.getSystemItemDataOfIndex(4));
        // removeOfKey returns the removed item, which later key lookups no longer find.
        Assert.Equal("c", list.removeOfKey("c").getKey());
        Assert.Null(list.getSystemItemDataOfKey("c"));
    }

    [Fact]
    public void MapVector_FindsItemsByPositionAndByKey()
    {
        DefaultSystemOfMapVector both = new DefaultSystemOfMapVector();
        both.putData(new KeyValue("x", "1"));
        both.putData(new KeyValue("y", "2"));

        Assert.Equal(2, both.size());
        Assert.Equal("y", both.getKeyValueOfIndex(1).getKey());
        Assert.Equal("1", both.getKeyValueOfKey("x").getValue());
    }

    [Fact]
    public void Group_FlattensNestedGroupsIntoTheirItems()
    {
        DefaultSystemOfVectorItem inner = new DefaultSystemOfVectorItem("inner");
        inner.putData(new KeyValue("b", "2"));
        inner.putData(new KeyValue("c", "3"));
        DefaultSystemOfVector outer = new DefaultSystemOfVector();
        outer.putData(new KeyValue("a", "1"));
        outer.putData(inner);
        outer.putData(new KeyValue("d", "4"));

        // The inner group is replaced, in its own place, by its two items, giving a, b, c, d.
        Assert.Equal("a,b,c,d", Keys(outer.getAllDataOfSubItem()));
    }

    [Fact]
    public void OrderByFunction_SortsByIndexAndReversesEqualOnes()
    {
        List<ABS_OrderByItem> items = new List<ABS_OrderByItem>
        {
            new Ranked("c", 3), new Ranked("b1", 2), new Ranked("a", 1), new Ranked("b2", 2)
        };

        // Unlike the vector, equal indexes come out reversed: b1 was given before b2 but follows
        // it.
        Assert.Equal("a,b2,b1,c", Keys(OrderByFunction.orderByOfNewData(items)));
    }
}
