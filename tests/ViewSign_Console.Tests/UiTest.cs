/*
 * Helpers shared by the Monitor tests. They pump the WinForms queue for a fixed time or until a
 * condition holds, and use reflection to read private fields or call non-public methods. They also
 * fake mouse input by calling a control's own On* handlers directly, read the window state that
 * was requested, and write silent WAV files. The assembly attribute runs tests one at a time,
 * because they all share the settings, the real cursor and the single UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ViewSign_Console.Tests
{
    /// <summary>
    /// Drives the program's forms on the X server of stubs/display: pumps the message queue,
    /// reaches the designer's private controls and raises the events that a user's input raises.
    /// </summary>
    internal static class UiTest
    {
        public static void Pump(int ms)
        {
            // Uses wall-clock time and sleeps 10 ms between DoEvents calls, so timers and paints
            // get time to run without the loop spinning hot.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Re-checks the condition every 20 ms of pumping. If it is still false when the time runs
        /// out, the final assertion fails the test.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int timeout_ms = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (!condition() && DateTime.Now < end)
            {
                Pump(20);
            }
            Assert.True(condition());
        }

        public static T Field<T>(object owner, string name)
        {
            // Walks up the base types, because a non-public field declared on a base class is not
            // found by GetField on the derived type.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
                if (info != null)
                {
                    info.Invoke(target, args);
                    // When a parameter is passed by ref, Invoke writes its new value back into
                    // args. Returning args[0] lets callers read a changed Message.
                    return args.Length > 0 ? args[0] : null;
                }
            }
            throw new MissingMethodException(method);
        }

        public static void Press(Control control, int x, int y)
        {
            Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Drag(Control control, int x, int y)
        {
            Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
        }

        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// The state the program asked for. Without a window manager the X server neither
        /// maximizes nor minimizes, so Mono's WindowState would read back Normal.
        /// </summary>
        public static FormWindowState RequestedState(Form form)
        {
            // Reads Mono's private Form field that holds the state set by the program.
            return Field<FormWindowState>(form, "window_state");
        }

        public static Dictionary<PictureBox, Image> Images(object owner, string name)
        {
            return Field<Dictionary<PictureBox, Image>>(owner, name);
        }

        /// <summary>
        /// Writes a silent 8 kHz, 16-bit mono WAV file of the given length.
        /// </summary>
        public static string WriteWav(string name, int seconds)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // 8000 samples a second at 2 bytes each: a 3-second file has 48000 data bytes.
            int data = 8000 * 2 * seconds;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Writes a standard RIFF/WAVE header. The chunk size is 36 plus the data, and the
                // format chunk gives PCM (1), 1 channel, 8000 Hz, a byte rate of 16000, a block
                // align of 2 and 16 bits. Then the data chunk follows, all zeros.
                w.Write("RIFF".ToCharArray()); w.Write(36 + data); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000);
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(data);
                w.Write(new byte[data]);
            }
            return path;
        }
    }
}
