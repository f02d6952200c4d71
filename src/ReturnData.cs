/*
 * Carries the outcome of an operation: a success flag of 1 or 0, an error code, any payload
 * object, an ad error code string, and a message buffer that exists only while
 * LogManage.CREATE_RETURN_DATA_STRING_BUFFER is on. The shared static instances are locked. Trying
 * to change their success flag is refused, logged, and passed to WFlag.throwError, which keeps the
 * shared results unchanged. The static factories always return a new unlocked instance.
 */
using System.Collections.Generic;
using UnityEngine;
public class ReturnData : ReturnDataConstant
{
    /// <summary>
    /// Set only through the two-argument constructor. It blocks setSuccessValue but no other
    /// setter.
    /// </summary>
    private bool lockValue;
    private StringBuffer sb;
    private int error_code;
    private object obj;
    private int _isSuccess = 1;
    public string ad_code = string.Empty;
    public List<string> ad_sub_error_list = new List<string>();
    private ReturnData(string key)
    {
        this.initStringBuffer();
    }
    public ReturnData()
    {
        this.initStringBuffer();
    }
    public ReturnData(int value)
    {
        this._isSuccess = value;
        this.initStringBuffer();
    }
    public ReturnData(int value, bool _lockValue)
    {
        this.lockValue = _lockValue;
        this._isSuccess = value;
        this.initStringBuffer();
    }
    /// <summary>
    /// These instances are shared and locked, so callers must not try to change their success
    /// state.
    /// </summary>
    public static readonly ReturnData SUCCESS_ReturnData = new ReturnData(1, true);
    public static readonly ReturnData Fail_ReturnData = new ReturnData(0, true);
    public static readonly ReturnData DEFAULT_RETURNDATA = new ReturnData(1, true);
    public void setObject(object _obj)
    {
        this.obj = _obj;
    }
    public object getObject()
    {
        return this.obj;
    }
    /// <summary>
    /// Each factory returns a new unlocked instance. StringBuffer.isCreateEmptySB() decides which
    /// constructor runs.
    /// </summary>
    public static ReturnData getReturnDataOfLogic()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfLogic");
    }
    public static ReturnData getReturnDataOfLoad()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfLoad");
    }
    public static ReturnData getReturnDataOfDictate()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfDictate");
    }
    public static ReturnData getReturnDataOfDictate(int key)
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfDictate" + key);
    }
    public static ReturnData getReturnDataOfMove()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfMove");
    }
    public static ReturnData getReturnDataOfViewRoleSta()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfViewRoleSta");
    }
    public static ReturnData getReturnDataOfRay()
    {
        if (StringBuffer.isCreateEmptySB())
        {
            return new ReturnData();
        }
        return new ReturnData(":getReturnDataOfRay");
    }
    private void initStringBuffer()
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb = StringBuffer.getStringBufferOfReturnData();
        }
    }
    public void setSuccess()
    {
        this.setSuccessValue(1);
    }
    /// <summary>
    /// Returns false on a locked instance so callers can skip their follow-up writes.
    /// </summary>
    private bool setSuccessValue(int _value)
    {
        if (this.lockValue)
        {
            Debug.LogError("不可以给锁定的值进行赋值");
            WFlag.throwError();
            return false;
        }
        this._isSuccess = _value;
        return true;
    }
    /// <summary>
    /// Sets the flag to 1 and then stores _value as the error code, but only if the instance is not
    /// locked.
    /// </summary>
    public void setSuccess(int _value)
    {
        if (this.setSuccessValue(1))
        {
            this.setValue(_value);
        }
    }
    /// <summary>
    /// The lock guards only the success flag: the error code and message are copied from rd even
    /// when the flag write is refused.
    /// </summary>
    public void setSuccess(ReturnData rd)
    {
        this.setSuccessValue(rd._isSuccess);
        this.setValue(rd.getValue());
        this.append(rd);
    }
    /// <summary>
    /// The failure code is set to 1, the same value as ERROR_CODE_UNHEARD.
    /// </summary>
    public void setFAIL()
    {
        if (this.setSuccessValue(0))
        {
            this.error_code = 1;
        }
    }
    public void setValue(int _value)
    {
        this.error_code = _value;
    }
    public int getValue()
    {
        return this.error_code;
    }
    public void setFAIL(int _error_code)
    {
        if (this.setSuccessValue(0))
        {
            this.error_code = _error_code;
        }
    }
    public int getError_Code()
    {
        return this.error_code;
    }
    public bool isSuccess()
    {
        return this._isSuccess == 1;
    }
    /// <summary>
    /// A null rd is ignored. Otherwise only rd's message text is added; its flag and code are left
    /// alone.
    /// </summary>
    public void apendReturnDataMessage(ReturnData rd)
    {
        if (rd == null)
        {
            return;
        }
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(rd.sb.getMessage());
        }
    }
    /// <summary>
    /// Returns an empty string while message buffering is off, since nothing was recorded.
    /// </summary>
    public string getMessage()
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            return this.sb.getMessage();
        }
        return string.Empty;
    }
    public override string ToString()
    {
        return this.getMessage();
    }
    public void append()
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(string.Empty);
        }
    }
    public void append(StringBuffer sb)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(sb);
        }
    }
    public void append(string value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value);
        }
    }
    public void appendNotChange(string value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.appendNotChange(value);
        }
    }
    public void append(long value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value);
        }
    }
    public void append(float value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value);
        }
    }
    public void append(int value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value);
        }
    }
    public void append(bool value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value);
        }
    }
    public void append(ReturnData value)
    {
        if (LogManage.CREATE_RETURN_DATA_STRING_BUFFER)
        {
            this.sb.append(value.getMessage());
        }
    }
    /// <summary>
    /// Copies the flag, code and payload reference into a new unlocked instance with its own new
    /// buffer. The message text and ad_code are not copied.
    /// </summary>
    public ReturnData getCopy()
    {
        return new ReturnData
        {
            _isSuccess = this._isSuccess,
            error_code = this.error_code,
            obj = this.obj
        };
    }
    public void setAdErrorCode(int code)
    {
        this.ad_code = code.ToString();
    }
    /// <summary>
    /// A successful result leaves any earlier ad_code in place; only a failure overwrites it.
    /// </summary>
    public void setAdErrorCode(bool isSuccess, int errorCode)
    {
        if (!isSuccess)
        {
            this.ad_code = errorCode.ToString();
        }
    }
    public string getAdErrorCode()
    {
        return this.ad_code;
    }
    public void setAdErrorCode(string code)
    {
        this.ad_code = code;
    }
    public void setAdErrorCode(bool isSuccess, string errorCode)
    {
        if (!isSuccess)
        {
            this.ad_code = errorCode;
        }
    }
}
