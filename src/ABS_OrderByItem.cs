/// <summary>
/// An item with a sort index; the containers and OrderByFunction order such items by it.
/// </summary>
public interface ABS_OrderByItem
{
    int getIndex();
}
