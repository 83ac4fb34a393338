   /*
    * Exposes the RFID power state through one property whose reads and writes each go straight to
    * a native SYSLIB.DLL export. The class stores nothing itself, so every read makes a fresh
    * native call.
    */
   using System.Runtime.InteropServices;

namespace SYSLIB
{
    public class RFIDControl
    {

        /// <summary>
        /// SetLastError lets callers read Marshal.GetLastWin32Error after a call.
        /// </summary>
        [DllImport("SYSLIB.DLL", EntryPoint="SysGetRFIDPower", SetLastError=true)]
          private static extern bool ceSysGetRFIDPower(out bool PowerStatus);

        [DllImport("SYSLIB.DLL", EntryPoint="SysSetRFIDPower", SetLastError=true)]
          private static extern bool ceSysSetRFIDPower(bool PowerStatus);

        /// <summary>
        /// Get/set RFID power.
        /// </summary>
        public bool EnablePower
        {
            get
            {
                bool Power;
                ceSysGetRFIDPower(out Power);
                return Power;
            }
            set
            {
                ceSysSetRFIDPower(value);
            }
        }
    }
}
