/*
 * Reports errors to the Unity console without stopping execution. getGameSpeed is a fixed helper
 * that always returns 1.
 */
using System;
using UnityEngine;
public class WFlag
{
    public static void throwError()
    {
        WFlag.throwError(false, null);
    }
    public static void throwError(string message)
    {
        WFlag.throwError(false, message);
    }
    public static void throwErrorOfTrue(string message = null)
    {
        WFlag.throwError(true, message);
    }
    /// <summary>
    /// Logs message when it is given. When LogManage.THROW_ERROR or yn is set, it throws and at
    /// once catches an exception so the log gets a stack trace; otherwise it logs a fixed line.
    /// Nothing is ever thrown to the caller.
    /// </summary>
    public static void throwError(bool yn, string message = null)
    {
        if (message != null)
        {
            Debug.LogError(message);
        }
        if (LogManage.THROW_ERROR || yn)
        {
            try
            {
                throw new NullReferenceException();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }
        else
        {
            Debug.LogError("出现异常");
        }
    }
    public static void printError(Exception e)
    {
        Debug.LogException(e);
    }
    public static void ClientShowError()
    {
        WFlag.throwError();
    }
    public static int getGameSpeed()
    {
        return 1;
    }
}
