using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HPIA_Viewer;
using IXVEVO.Utilities;
using Xunit;

namespace Tests
{
    /// <summary>Key events enter through the hook stand-in as the application's message loop hands them on.</summary>
    public class KeyboardTests
    {
        private class Consumer : ISanitizedKeyboardInterface
        {
            public readonly List<string> Keys = new List<string>();

            public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
            {
                Keys.Add((Ctrl ? "Ctrl+" : "") + (Shift ? "Shift+" : "") + WhatKey);
                return false;
            }
        }

        /// <summary>Sends a key down or up through the hook; true when the hook swallowed it.</summary>
        public static bool Send(KeyboardHook hook, Keys key, bool down = true)
        {
            Message m = Message.Create(IntPtr.Zero, down ? 0x100 : 0x101, (IntPtr)(int)key, IntPtr.Zero);
            return hook.PreFilterMessage(ref m);
        }

        public static void Press(KeyboardHook hook, params Keys[] keys)
        {
            foreach (Keys key in keys)
                Send(hook, key);
            for (int i = keys.Length - 1; i >= 0; i--)
                Send(hook, keys[i], false);
        }

        [Fact]
        public void TheCatcherBlocksEveryKeyAndHandsOnOnlyTheSanitizedOnesWithTheirModifiers()
        {
            KeyboardHook hook = new KeyboardHook();
            KeyboardInterfaceSanitizingKeyCatcher catcher = new KeyboardInterfaceSanitizingKeyCatcher();
            catcher.AttachTo(hook);
            Consumer consumer = new Consumer();
            catcher.KeyConsumer = consumer;

            Assert.True(Send(hook, Keys.A));
            Assert.True(Send(hook, Keys.A, false));
            Press(hook, Keys.LControlKey, Keys.Tab);
            Press(hook, Keys.ControlKey, Keys.ShiftKey, Keys.Tab);
            Press(hook, Keys.RShiftKey, Keys.Up);
            Press(hook, Keys.Down);
            Press(hook, Keys.Escape, Keys.F4);
            Press(hook, Keys.Left, Keys.Right, Keys.PageUp, Keys.PageDown);

            Assert.Equal(new[] { "Ctrl+Tab", "Ctrl+Shift+Tab", "Shift+Up", "Down", "Left", "Right", "PageUp", "PageDown" }, consumer.Keys);
        }

        [Fact]
        public void WhiteListKeyBlockerPassesOnlyItsAllowedKeys()
        {
            KeyboardHook hook = new KeyboardHook();
            KeyBlocker.WhiteListKeyBlocker blocker = new KeyBlocker.WhiteListKeyBlocker();
            blocker.AllowedKeys.Add((int)Keys.Enter);
            blocker.AttachTo(hook);

            Assert.False(Send(hook, Keys.Enter));
            Assert.False(Send(hook, Keys.Enter, false));
            Assert.True(Send(hook, Keys.Tab));
        }
    }
}
