   /*
    * Gives the vibrator the same pattern as the RFID wrapper: one property maps reads and writes
    * to native SYSLIB.DLL exports. No state is kept, so each get or set is a separate native call.
    */
   using System.Runtime.InteropServices;

namespace SYSLIB
{
    public class VibratorControl
    {

        [DllImport("SYSLIB.DLL", EntryPoint="SysGetVibratorPower", SetLastError=true)]
          private static extern bool ceSysGetVibratorPower(out bool PowerStatus);

        /// <summary>
        /// SetLastError keeps the native error code for Marshal.GetLastWin32Error after the call.
        /// </summary>
        [DllImport("SYSLIB.DLL", EntryPoint="SysSetVibratorPower", SetLastError=true)]
          private static extern bool ceSysSetVibratorPower(bool PowerStatus);

        /// <summary>
        /// Get/set Vibrator power.
        /// </summary>
        public bool EnablePower
        {
            get
            {
                bool Power;
                ceSysGetVibratorPower(out Power);
                return Power;
            }
            set
            {
                ceSysSetVibratorPower(value);
            }
        }
    }
}
