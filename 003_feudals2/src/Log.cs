/*
 * Static wrappers that send text to Unity's Debug console at six priority levels: v, d and i go to
 * Debug.Log, w to Debug.LogWarning, and e and wtf to Debug.LogError. Overloads that take a tag
 * format it as "tag: X; \nmsg: Y", and overloads that also take an exception append its message
 * and stack trace. println maps an integer priority onto one of these, and a few helpers log or
 * build stack traces. No method depends on another being called first.
 */
using System;
using UnityEngine;

namespace feudals2
{
    public class Log
    {

        private const bool doLog = true;
        /** Priority constant for the println method; use Log.v. */
        public const int VERBOSE = 2;
        /** Priority constant for the println method; use Log.d. */
        public const int DEBUG = 3;
        /** Priority constant for the println method; use Log.i. */
        public const int INFO = 4;
        /** Priority constant for the println method; use Log.w. */
        public const int WARN = 5;
        /** Priority constant for the println method; use Log.e. */
        public const int ERROR = 6;
        /// <summary>
        /// Highest priority; println routes it to wtf, which logs through Debug.LogError.
        /// </summary>
        public const int ASSERT = 7;


        /// <summary>
        /// Every tag overload builds the same two-line text; the levels differ only in which Unity
        /// method receives it.
        /// </summary>
        public static void v(String tag, String msg)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg);
        }

        /// <summary>
        /// A null exception puts the literal "null" in both the message and trace slots, so callers
        /// may pass an exception that might be absent without risking a throw here.
        /// </summary>
        public static void v(String tag, String msg, Exception ex)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void v(String msg)
        {
            Debug.Log(msg);
        }

        /// <summary>
        /// Produces the same output as the one-argument e and wtf overloads.
        /// </summary>
        public static void LogError(string msg)
        {
            Debug.LogError(msg);
        }

        public static void d(String tag, String msg)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg);
        }

        public static void d(String tag, String msg, Exception ex)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void d(String msg)
        {
            Debug.Log(msg);
        }

        public static void i(String tag, String msg)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg);
        }

        public static void i(String tag, String msg, Exception ex)
        {
            Debug.Log("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void i(String msg)
        {
            Debug.Log(msg);
        }

        /// <summary>
        /// Warning level is the only one routed to Debug.LogWarning, so these lines show up as
        /// warnings in the Unity console.
        /// </summary>
        public static void w(String tag, String msg)
        {
            Debug.LogWarning("tag: " + tag + "; \nmsg: " + msg);
        }

        public static void w(String tag, String msg, Exception ex)
        {
            Debug.LogWarning("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void w(String msg)
        {
            Debug.LogWarning(msg);
        }

        /// <summary>
        /// e and wtf produce identical output at every arity; the separate names only matter to
        /// callers and to println.
        /// </summary>
        public static void e(String tag, String msg)
        {
            Debug.LogError("tag: " + tag + "; \nmsg: " + msg);
        }

        public static void e(String tag, String msg, Exception ex)
        {
            Debug.LogError("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void e(String msg)
        {
            Debug.LogError(msg);
        }

        public static void wtf(String tag, String msg)
        {
            Debug.LogError("tag: " + tag + "; \nmsg: " + msg);
        }

        public static void wtf(String tag, String msg, Exception ex)
        {
            Debug.LogError("tag: " + tag + "; \nmsg: " + msg + "; \nerrmessage: "
                    + ((ex != null) ? ex.Message : "null") + "; \ntrace: " + ((ex != null) ? ex.StackTrace : "null"));
        }

        public static void wtf(String msg)
        {
            Debug.LogError(msg);
        }

        /// <summary>
        /// Only the tag-and-message overloads are reached. A priority outside 2 to 7 matches no
        /// case, so, for example, priority 1 logs nothing and raises no error.
        /// </summary>
        public static void println(int priority, String tag, String msg)
        {
            switch (priority)
            {
                case VERBOSE: v(tag, msg); break;
                case DEBUG: d(tag, msg); break;
                case INFO: i(tag, msg); break;
                case WARN: w(tag, msg); break;
                case ERROR: e(tag, msg); break;
                case ASSERT: wtf(tag, msg); break;
            }
        }

        /// <summary>
        /// Returns true for any tag and level, so callers that check it before logging always go on
        /// to log.
        /// </summary>
        public static bool isLoggable(String tag, int level)
        {
            return true;
        }

        /// <summary>
        /// Logs only the trace and not the exception's message. tr must not be null, because its
        /// StackTrace is read directly.
        /// </summary>
        public static void stackTraceThrowable(Exception tr)
        {
            Debug.Log(tr.StackTrace);
        }

        /// <summary>
        /// Hands the exception object to Unity, which records it as an error entry with its own
        /// trace.
        /// </summary>
        public static void logException(Exception tr)
        {
            Debug.LogException(tr);
        }

        /// <summary>
        /// Captures the current stack with file information requested. Frame 0 is this method. For
        /// each frame it appends "Method, File, Line Number" and a newline, and the indent grows by
        /// two spaces per frame, so the third frame's parts start with four extra spaces.
        /// </summary>
        public static string printStackTrace()
        {
            System.Diagnostics.StackTrace st
= new System.Diagnostics.StackTrace(true); string indent = string.Empty; string debug = string.Empty; for (int i = 0; i < st.FrameCount; i++) { System.Diagnostics.StackFrame sf = st.GetFrame(i); debug += string.Format(indent + " Method: {0}", sf.GetMethod()); debug = debug + ", " + string.Format(indent + " File: {0}", sf.GetFileName()); debug = debug + ", " + string.Format(indent + " Line Number: {0}", sf.GetFileLineNumber()); indent += "  "; debug += "\n"; }

            // The text is returned without being logged; the caller decides where it goes.
            return debug;
        }

    }

}
