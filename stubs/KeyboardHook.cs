// Stand-in for the global low-level keyboard hook of Windows (IXVEVO.Utilities.KeyboardHook).
// Here it works inside the process only: as a message filter of the application it sees every
// key down and key up before the windows do, raises KeyDown and KeyUp with the virtual-key code,
// and swallows a key whose handlers left PassThrough false.
using System;
using System.Windows.Forms;

namespace IXVEVO.Utilities
{
    public class KeyboardHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        public class KeyboardHookEventArgs : EventArgs
        {
            private readonly int i_intKeyCode;
            private bool i_blnPassThrough = true;

            public KeyboardHookEventArgs(int intKeyCode)
            {
                i_intKeyCode = intKeyCode;
            }

            /// <summary>The virtual-key code.</summary>
            public int KeyCode
            {
                get { return i_intKeyCode; }
            }

            /// <summary>False keeps the key from the system and the windows.</summary>
            public bool PassThrough
            {
                get { return i_blnPassThrough; }
                set { i_blnPassThrough = value; }
            }
        }

        public event EventHandler<KeyboardHookEventArgs> KeyDown;
        public event EventHandler<KeyboardHookEventArgs> KeyUp;

        public KeyboardHook()
        {
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            EventHandler<KeyboardHookEventArgs> handler;
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                handler = KeyDown;
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                handler = KeyUp;
            else
                return false;

            KeyboardHookEventArgs e = new KeyboardHookEventArgs((int)m.WParam.ToInt64());
            if (handler != null)
                handler(this, e);
            return !e.PassThrough;
        }
    }
}
