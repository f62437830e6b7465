/*
 * Keeps interceptor settings in static fields. Initialize stores the full flag and reads the frame
 * once, and the static constructor records the first thread that touches the class as the main
 * thread.
 */
using System;
using System.Threading;
using Moon.InterceptorUtils;

public static class InterceptorInitializer
{
    static int s_lastTrackedFrame;
    
    public static InterceptorSink SharedSink;
    public static bool Full;


    static bool IsMainThread
    {
        get { return Thread.CurrentThread == s_mainThread; }
    }


    public static void Initialize(bool full, Func<int> getFrame)
    {
        Full = full;
        s_lastTrackedFrame = getFrame();
    }
    
    static readonly Thread s_mainThread;
    static InterceptorInitializer()
    {
        s_mainThread = Thread.CurrentThread;
    }
}
