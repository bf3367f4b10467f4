// Stand-in for locking the workstation, which Windows does through user32's LockWorkStation.
// Nothing here can lock the session, so it only reports that the workstation would be locked now.
using System;

namespace HPIA_Viewer
{
    public static class SysLogoff
    {
        public static void DoLockWorkstation()
        {
            Console.Error.WriteLine("SysLogoff: the workstation would be locked now.");
        }
    }
}
