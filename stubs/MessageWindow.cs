// Stand-in for the .NET Compact Framework's Microsoft.WindowsCE.Forms, which does not exist off the device.
// It holds only what the library uses: MessageWindow (constructor, Text, WndProc) and Message (Msg).
// Setting Text hands the window's text and its window procedure to the SYSLIB.DLL stand-in,
// which finds the window by its text and sends it messages, as the device does.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public int Msg { get; set; }
    }

    public class MessageWindow
    {
        private delegate void WindowProcedure(int msg);

        [DllImport("SYSLIB.DLL", CharSet = CharSet.Unicode)]
        private static extern void StandInSetWindowText(WindowProcedure procedure, string text);

        // A window lives until it is destroyed, and nothing here destroys one:
        // the list keeps each window, and so the procedure the device calls, alive.
        private static readonly List<MessageWindow> windows = new List<MessageWindow>();

        private readonly WindowProcedure procedure;
        private string text = "";

        public MessageWindow()
        {
            windows.Add(this);
            procedure = msg =>
            {
                Message m = new Message { Msg = msg };
                WndProc(ref m);
            };
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                StandInSetWindowText(procedure, value);
            }
        }

        protected virtual void WndProc(ref Message m)
        {
        }
    }
}
