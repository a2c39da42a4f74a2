/*
 * Records where a call came from (source file name, method name and a tag) in shared static
 * fields, then formats those fields into one log line. A TagNow overload must run first, since
 * OutputCatchInfo only reads whatever the last tag call stored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;

public class C_CatchException
{
    private static String File = null;
    private static String Method;
    private static String MessageTag;
    private static StackTrace st;
    private static StackFrame sf;
    private static bool isInited = false;

    public static void Init()
    {
        isInited = true;
        st = new StackTrace(true);
    }
    
    public static void TagNow()
    {
        if (!isInited)
        {
            Init();
        }
        
        // Passing true asks the stack trace for file and line data; without debug symbols the file
        // name comes back null and the line number as 0.
        st = new StackTrace(true);
        // Frame 0 is TagNow itself, so frame 1 is the method that invoked TagNow.
        sf = st.GetFrame(1);
        File = System.IO.Path.GetFileName(sf.GetFileName());
        Method = sf.GetMethod().Name;
        int len = sf.GetFileLineNumber();
        MessageTag = len.ToString();
    }

    
    public static void TagNow(int len)
    {
        TagNow(len.ToString());
    }

    public static void TagNow(String messageTag)
    {
        if (!isInited)
        {
            Init();
        }
        
        st = new StackTrace(true);
        sf = st.GetFrame(1);
        File = System.IO.Path.GetFileName(sf.GetFileName());
        Method = sf.GetMethod().Name;
        MessageTag = messageTag;
    }

    public static void CatchThenDebugNow()
    {
        TagNow();
        UnityEngine.Debug.Log(OutputCatchInfo());
    }

    
    public static String OutputCatchInfo()
    {
        return File + "." + Method + "()---" + "msg" + "  :" + MessageTag;
    }
}
