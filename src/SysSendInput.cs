using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ViewSign_Console
{
    /// <summary>
    /// Declarations for the user32 calls that move the cursor and send synthetic mouse input.
    /// </summary>
    internal static class SysSendInput
    {
        /// <summary>
        /// Reads the cursor position in screen coordinates. Point is two ints, so it matches POINT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref Point lpPoint);

        /// <summary>
        /// Moves the cursor to the given screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int X, int Y);

        /// <summary>
        /// Sends the inputs in order and returns how many were inserted. cbSize is the size of one
        /// INPUT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendInput(int nInputs, INPUT[] pInputs, int cbSize);

        /// <summary>
        /// This matches the native INPUT: a type followed by the union, 40 bytes on 64-bit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct INPUT
        {
            public int Type;
            public INPUTUNION Data;
        }

        /// <summary>
        /// Only the mouse member of the native union is declared.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct INPUTUNION
        {
            [FieldOffset(0)]
            public MOUSEINPUT Mouse;
        }

        /// <summary>
        /// The field order must match the native MOUSEINPUT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MOUSEINPUT
        {
            public int X;
            public int Y;
            public uint MouseData;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }
    }
}
