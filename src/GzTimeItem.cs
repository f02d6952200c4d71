/*
 * Records a named start and end time in DateTime ticks and turns the gap into a time-of-day string
 * or a count of whole seconds rounded up.
 */
using System;

public class GzTimeItem
{
    public string key;
    public long startTime;
    public long endTime;

    public GzTimeItem()
    {

    }

    public GzTimeItem(string _key)
    {
        this.key = _key;
    }

    public long getDiffTime()
    {
        return endTime - startTime;
    }

    public string getDiffTimeStr()
    {
        // The tick gap is read as a time of day, so it needs a non-negative difference and wraps
        // every 24 hours.
        DateTime tempTime = new DateTime(getDiffTime());
        return tempTime.ToLongTimeString();
    }

    public int GetSeconds()
    {
        long diffTime = getDiffTime();
        if (diffTime < 0)
        {
            return 0;
        }
        // One tick is 100 ns, so 10,000,000 ticks make a second. The result is rounded up, so
        // 15,000,000 ticks gives 1.5 and returns 2. A negative gap returns 0.
        double result = diffTime / 10000000.0;
        int intResult = (int)result;
        if (intResult < result)
        {
            return intResult + 1;
        }
        return intResult;
    }
}
