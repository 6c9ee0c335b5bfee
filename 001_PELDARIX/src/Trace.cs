/*
 * Appends timestamped lines to a trace file beside the running assembly, but only while On is
 * true. Each line names the method that called the public Trace method, indented by a depth
 * counter that Enter raises and Exit lowers. The static constructor sets the file path and turns
 * tracing on if a marker file exists. Info, Enter, Exit and Error each build their line with
 * Prefix and pass it to Write.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace PELDARIX
{
    class Trace
    {
        public static bool On = false;
        /// <summary>
        /// The static constructor replaces this value before any public method can read it.
        /// </summary>
        public static string TraceFile = "DirectorySigner.trace";

        /// <summary>
        /// One counter is shared by all threads, so concurrent Enter and Exit calls change each
        /// other's indentation.
        /// </summary>
        static int depth = 1;
        static object lockTrace = new object();

        static Trace()
        {
            // For example, an assembly at C:\app\Signer.exe traces to C:\app\Signer.trace, and
            // tracing starts on only if C:\app\Signer.trace.on exists.
            TraceFile = Path.ChangeExtension(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath, ".trace");

            if (File.Exists(TraceFile + ".on"))
            {
                On = true;
            }
        }

        public static void TraceOff()
        {
            On = false;
        }

        public static void TraceOn()
        {
            // This recomputes the same path as the static constructor, so TraceFile points back
            // beside the assembly even if it was reassigned.
            TraceFile = Path.ChangeExtension(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath, ".trace");
            On = true;
        }

        public static void Info(string s, params object[] p)
        {
            // The message is formatted only when tracing is on, so arguments cost little when it
            // is off.
            if (On)
                Write(Prefix() + " " + string.Format(s, p));
        }

        public static void Info(string s)
        {
            if (On)
                Write(Prefix() + " " + s);
        }

        public static void Enter()
        {
            if (On)
            {
                System.Threading.Interlocked.Increment(ref depth);
                Write(Prefix() + " Enter");
            }
        }

        static string O2S(object x)
        {
            if (x == null)
                return "NULL";

            // An int or long value of 255 prints as "255 (0xff)"; x2 pads the hex part to at least
            // two digits.
            if (x is int || x is long)
                return string.Format("{0} (0x{1:x2})", x, x);

            return x.ToString();
        }

        public static void Exit(object x)
        {
            if (On)
            {
                Write(Prefix() + " Exit: " + O2S(x));
                System.Threading.Interlocked.Decrement(ref depth);
            }
        }

        public static void Exit()
        {
            if (On)
            {
                Write(Prefix() + " Exit");
                System.Threading.Interlocked.Decrement(ref depth);
            }
        }

        public static void Error(Exception x)
        {
            if (On)
                Write(Prefix() + "\r\n" + x.ToString());
        }

        static void Write(string s)
        {
            // The lock keeps lines from different threads from interleaving within this process.
            lock (lockTrace)
                File.AppendAllText(TraceFile, s + "\r\n");
        }

        static string Prefix()
        {
            // Frame 2 skips Prefix and the public Trace method that called it, so the name logged is
            // that method's caller. Moving Prefix's call into a helper would shift the names.
            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackTrace(true).GetFrame(2);
            // The depth is the indent width, never below one space; Enter raises it before its line
            // and Exit lowers it after, so both lines share one indent.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + new string(' ', depth<1 ? 1:depth) + sf.GetMethod().DeclaringType.Name + "." + sf.GetMethod().Name;
        } 
    }
}
