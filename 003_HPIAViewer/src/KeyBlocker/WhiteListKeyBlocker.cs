/*
 * Lets through only the keys whose codes are listed in AllowedKeys and blocks every other key. If
 * the list is empty, every key is blocked. The key-up and key-down hooks do nothing.
 */
using System.Collections.Generic;

namespace KeyBlocker
{
    public class WhiteListKeyBlocker : KeyBlocker
    {
        private IList<int> i_listAllowedKeys = new List<int>();

        public IList<int> AllowedKeys
        {
            get
            {
                return i_listAllowedKeys;
            }
        }


        /// <summary>
        /// Scans the list for the key code. PassThrough is true only when the code is found.
        /// </summary>
        protected override void KeyHandler(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e)
        {
            bool blnFound = false;
            int iKey = e.KeyCode;

            foreach (int iValue in i_listAllowedKeys)
            {
                if (iKey == iValue)
                {
                    blnFound = true;
                    break;
                }
            }

            e.PassThrough = blnFound;
        }

        protected override void KeyUp(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e)
        {

        }

        protected override void KeyDown(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e)
        {

        }
    }
}
