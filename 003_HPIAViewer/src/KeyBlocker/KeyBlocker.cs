namespace KeyBlocker
{
    /// <summary>
    /// Attached to a keyboard hook, it hands every key event first to KeyHandler, which decides
    /// whether the key passes through to the system, then to KeyDown or KeyUp.
    /// </summary>
    public abstract class KeyBlocker
    {
        public void AttachTo(IXVEVO.Utilities.KeyboardHook hook)
        {
            hook.KeyDown += delegate(object sender, IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e)
            {
                KeyHandler(e);
                KeyDown(e);
            };
            hook.KeyUp += delegate(object sender, IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e)
            {
                KeyHandler(e);
                KeyUp(e);
            };
        }

        protected abstract void KeyHandler(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e);

        protected abstract void KeyDown(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e);

        protected abstract void KeyUp(IXVEVO.Utilities.KeyboardHook.KeyboardHookEventArgs e);
    }
}
