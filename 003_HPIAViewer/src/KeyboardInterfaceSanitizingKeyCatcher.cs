using IXVEVO.Utilities;

namespace HPIA_Viewer
{
    /// <summary>
    /// Lets no key through to the system. Tab, the arrows and Page Up/Down are handed to
    /// KeyConsumer as SanitizedInput, with the state of Ctrl and Shift, which it tracks itself
    /// because the blocked modifier keys never reach the system.
    /// </summary>
    public class KeyboardInterfaceSanitizingKeyCatcher : KeyBlocker.KeyBlocker
    {
        private const int VK_TAB = 0x09;
        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_PRIOR = 0x21;
        private const int VK_NEXT = 0x22;
        private const int VK_LEFT = 0x25;
        private const int VK_UP = 0x26;
        private const int VK_RIGHT = 0x27;
        private const int VK_DOWN = 0x28;
        private const int VK_LSHIFT = 0xA0;
        private const int VK_RSHIFT = 0xA1;
        private const int VK_LCONTROL = 0xA2;
        private const int VK_RCONTROL = 0xA3;

        private bool i_blnShift;
        private bool i_blnCtrl;
        private ISanitizedKeyboardInterface i_KeyConsumer;

        public ISanitizedKeyboardInterface KeyConsumer
        {
            set { i_KeyConsumer = value; }
        }

        protected override void KeyHandler(KeyboardHook.KeyboardHookEventArgs e)
        {
            e.PassThrough = false;
        }

        protected override void KeyDown(KeyboardHook.KeyboardHookEventArgs e)
        {
            if (SetModifier(e.KeyCode, true))
                return;

            SanitizedInput input;
            switch (e.KeyCode)
            {
                case VK_TAB: input = SanitizedInput.Tab; break;
                case VK_PRIOR: input = SanitizedInput.PageUp; break;
                case VK_NEXT: input = SanitizedInput.PageDown; break;
                case VK_LEFT: input = SanitizedInput.Left; break;
                case VK_UP: input = SanitizedInput.Up; break;
                case VK_RIGHT: input = SanitizedInput.Right; break;
                case VK_DOWN: input = SanitizedInput.Down; break;
                default:
                    return;
            }
            if (i_KeyConsumer != null)
                i_KeyConsumer.KeyPressed(input, i_blnCtrl, i_blnShift);
        }

        protected override void KeyUp(KeyboardHook.KeyboardHookEventArgs e)
        {
            SetModifier(e.KeyCode, false);
        }

        /// <summary>
        /// Records a Shift or Ctrl key going down or up; false for any other key.
        /// </summary>
        private bool SetModifier(int intKeyCode, bool blnDown)
        {
            switch (intKeyCode)
            {
                case VK_SHIFT:
                case VK_LSHIFT:
                case VK_RSHIFT:
                    i_blnShift = blnDown;
                    return true;
                case VK_CONTROL:
                case VK_LCONTROL:
                case VK_RCONTROL:
                    i_blnCtrl = blnDown;
                    return true;
                default:
                    return false;
            }
        }
    }
}
