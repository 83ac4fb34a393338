/*
 * Wraps the native SYSLIB.DLL device library for Compact Framework code: the classes declare
 * P/Invoke entry points and expose them as properties and methods that convert between native
 * bytes, uints and UTF-16 character buffers and the enums defined here. Most wrappers call
 * straight through on every access and cache nothing, so each property read queries the device
 * again. SystemControl shares three scratch fields between its AC and battery timeout properties,
 * and each timeout setter reads the whole scheme before writing it back. GPRSControl owns a hidden
 * message window whose WndProc turns a notify message into the NotifyEventHandler event, and the
 * event argument fetches the last event code only when NotifyEvent is read.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

[module: DefaultCharSet(CharSet.Unicode)]

namespace SYSLIB
{
    /***********************************************************************/
    public enum ACPowerScheme : uint
    {
        /// <summary>
        /// Values are timeout lengths in seconds that match the names, e.g. SCHEME_5_MIN is 5 × 60
        /// = 300; SCHEME_NEVER is zero.
        /// </summary>
        SCHEME_1_MIN  =  60,
        SCHEME_2_MIN  = 120,
        SCHEME_5_MIN  = 300,
        SCHEME_10_MIN = 600,
        SCHEME_15_MIN = 900,
        SHCEME_30_MIN = 1800,
        SCHEME_NEVER  = 0x00,
    }

    /***********************************************************************/
    public enum BatteryPowerScheme : uint
    {
        /// <summary>
        /// Same seconds encoding as ACPowerScheme, with extra 3 and 4 minute steps (180 and 240).
        /// </summary>
        SCHEME_1_MIN  =   60,
        SCHEME_2_MIN  =  120,
        SCHEME_3_MIN  =  180,
        SCHEME_4_MIN  =  240,
        SCHEME_5_MIN  =  300,
        SCHEME_10_MIN =  600,
        SCHEME_15_MIN =  900,
        SCHEME_30_MIN = 1800,
        SCHEME_NEVER  = 0x00
    }

    /***********************************************************************/
    public enum BatteryPowerLevel : uint
    {
        /// <summary>
        /// The native level byte is cast straight to this enum, so a byte other than 1, 2, 4 or
        /// 0xFF comes back as an unnamed enum value rather than raising an error.
        /// </summary>
        HIGH     = 0x01,
        LOW      = 0x02,
        CRITICAL = 0x04,
        UNKNOW   = 0xFF
    }


    /***********************************************************************/
    public enum CPLProgram : uint
    {
        /// <summary>
        /// The values run 0 through 0x10 and are cast to a byte for SysLaunchCPLProgram, so each
        /// defined value fits.
        /// </summary>
        PC_Connection   = 0x00,
        Dialing         = 0x01,
        Keyboard        = 0x02,
        Password        = 0x03,
        Owner           = 0x04,
        Power           = 0x05,
        System          = 0x06,
        Display         = 0x07,
        Mouse           = 0x08,
        Stylus          = 0x09,
        Volume_Sounds   = 0x0A,
        InputPanel      = 0x0B,
        Remove_Programs = 0x0C,
        Date_Time       = 0x0D,
        Certificates    = 0x0E,
        Bluetooth       = 0x0F,
        Net_Connections = 0x10,
    }
    /***********************************************************************/
    public class GPS
    {
        #region GPS Power control function
        /// <summary>
        /// EntryPoint binds the native export SysGetGPSPower to this differently named private
        /// method; SetLastError lets callers read Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("SYSLIB.DLL", EntryPoint = "SysGetGPSPower", SetLastError = true)]
        private static extern bool ceSysGetGPSPower(out bool PowerStatus);

        [DllImport("SYSLIB.DLL", EntryPoint = "SysSetGPSPower", SetLastError = true)]
        private static extern bool ceSysSetGPSPower(bool PowerStatus);
        #endregion

        #region GPS Power control Property
        /// <summary>
        /// Both accessors call the native library each time and discard its bool success result, so
        /// a failed read or write is not reported to the caller.
        /// </summary>
        public bool GPSPowerOn
        {
            get
            {
                bool Power = false;
                ceSysGetGPSPower(out Power);
                return (Power);
            }
            set
            {
                ceSysSetGPSPower(value);
            }
        }
        #endregion
    }

    /***********************************************************************/
    public class SystemControl
    {
        /// <summary>
        /// Capacity, in characters, of every buffer this class hands to native calls that fill or
        /// read strings.
        /// </summary>
        const int MAX_PATH = 260;

        #region System power function
        /// <summary>
        /// Each native scheme call moves all three timeouts together and there is no call for one
        /// value alone, which is why every timeout setter below reads the scheme before writing it.
        /// </summary>
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetACPowerScheme(out uint UserIdleTime, out uint SystemIdleTime, out uint SuspendTime);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetACPowerScheme(uint UserIdleTime, uint SystemIdleTime, uint SuspendTime);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBatteryPowerScheme(out uint UserIdleTime, out uint SystemIdleTime, out uint SuspendTime);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetBatteryPowerScheme(uint UserIdleTime, uint SystemIdleTime, uint SuspendTime);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysWarmReset();

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysPowerDown();

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetACLineState(out bool ACState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetMainBatteryState(out byte PowerLevel, out bool ChargeState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBackupBatteryState(out byte PowerLevel, out bool ChargeState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetSIPState(out bool SIPState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetSIPState(bool SIPState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysStylusCalibration();

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysLaunchCPLProgram(byte LaunchProgram);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysStartActiveSync();
   
        /// <summary>
        /// Returns the count directly as an int instead of through a success flag.
        /// </summary>
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern int SysGetPreloadNumbers();

        /// <summary>
        /// The caller supplies the buffer, and GetPreloadProgram always sizes it at MAX_PATH
        /// characters.
        /// </summary>
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetPreloadProgram(int LoadPriority, char[] ProgramFile);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetPreloadProgram(int LoadPriority, char[] ProgramFile);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysRemovePreloadProgram();
        #endregion

        #region AC Power Time Property
        /// <summary>
        /// Scratch field shared by all six AC and battery timeout properties; after any access it
        /// holds the user idle time of whichever scheme was read last, so it is not a cache of
        /// either scheme.
        /// </summary>
        private uint userIdleTime;
        /// <summary>
        /// Getter fetches all three AC timeouts and returns only the user idle one.
        /// </summary>
        public ACPowerScheme AC_UserIdleTime
        {
            get
            {
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                // A native value not named in ACPowerScheme, e.g. 240, still casts and is returned
                // as an unnamed value.
                return ((ACPowerScheme)userIdleTime);
            }
            set
            {
                // Reading first makes the write keep the other two timeouts: with a current scheme
                // of 60, 120, 600, setting SCHEME_5_MIN writes 300, 120, 600.
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetACPowerScheme((uint)value, systemIdleTime, suspendTime);
            }
        }

        private uint systemIdleTime;
        public ACPowerScheme AC_SystemIdleTime
        {
            get
            {
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                return ((ACPowerScheme)systemIdleTime);
            }
            set
            {
                // Same read-then-write pattern, replacing only the middle argument.
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetACPowerScheme(userIdleTime, (uint)value, suspendTime);
            }
        }

        private uint suspendTime;
        public ACPowerScheme AC_SuspendTime
        {
            get
            {
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                return ((ACPowerScheme)suspendTime);
            }
            set
            {
                // Same read-then-write pattern, replacing only the last argument.
                SysGetACPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetACPowerScheme(userIdleTime, systemIdleTime, (uint)value);
            }
        }
        #endregion

        #region Battery Power Time Property
        /// <summary>
        /// The battery properties reuse the same three scratch fields as the AC ones and the same
        /// read-then-write pattern, against the battery scheme.
        /// </summary>
        public BatteryPowerScheme Battery_UserIdleTime
        {
            get
            {
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                return ((BatteryPowerScheme)userIdleTime);
            }
            set
            {
                // With a current battery scheme of 120, 180, 300, setting SCHEME_1_MIN writes 60,
                // 180, 300.
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetBatteryPowerScheme((uint)value, systemIdleTime, suspendTime);
            }
        }

        public BatteryPowerScheme Battery_SystemIdleTime
        {
            get
            {
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                return ((BatteryPowerScheme)systemIdleTime);
            }
            set
            {
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetBatteryPowerScheme(userIdleTime, (uint)value, suspendTime);
            }
        }

        public BatteryPowerScheme Battery_SuspendTime
        {
            get
            {
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                return ((BatteryPowerScheme)suspendTime);
            }
            set
            {
                SysGetBatteryPowerScheme(out userIdleTime, out systemIdleTime, out suspendTime);
                SysSetBatteryPowerScheme(userIdleTime, systemIdleTime, (uint)value);
            }
        }
        #endregion

        #region AC Line state Property
        /// <summary>
        /// Read-only; the native success flag is discarded.
        /// </summary>
        public bool ACLineState
        {
            get
            {
                bool ACState;
                SysGetACLineState(out ACState);
                return (ACState);
            }
        }
        #endregion

        #region Battery state Property
        /// <summary>
        /// Scratch fields shared by the main and backup battery properties; each property makes its
        /// own native call, so reading level and then charge state takes two calls whose results
        /// may come from different moments.
        /// </summary>
        byte powerLevel = 0;
        bool chargeState = false;

        /// <summary>
        /// Casts the native level byte to BatteryPowerLevel without range checking.
        /// </summary>
        public BatteryPowerLevel MainBatteryPowerLevel
        {
            get
            {
                SysGetMainBatteryState(out powerLevel, out chargeState);
                return ((BatteryPowerLevel)powerLevel);
            }
        }

        public bool MainBatteryChargeState
        {
            get
            {
                SysGetMainBatteryState(out powerLevel, out chargeState);
                return (chargeState);
            }
        }

        /// <summary>
        /// Same as the main battery properties but through SysGetBackupBatteryState.
        /// </summary>
        public BatteryPowerLevel BackupBatteryPowerLevel
        {
            get
            {
                SysGetBackupBatteryState(out powerLevel, out chargeState);
                return ((BatteryPowerLevel)powerLevel);
            }
        }

        public bool BackupBatteryChargeState
        {
            get
            {
                SysGetBackupBatteryState(out powerLevel, out chargeState);
                return (chargeState);
            }
        }
        #endregion

        #region Enable/Disable SIP Property
        public bool SIPState
        {
            get
            {
                // This local hides the property name inside the getter, so the out argument refers
                // to the local, not the property.
                bool SIPState = false;
                SysGetSIPState(out SIPState);
                return (SIPState);
            }
            set
            {
                SysSetSIPState(value);
            }
        }
        #endregion

        #region Preload Property
        /// <summary>
        /// Calls the native library on every read; the result is not cached.
        /// </summary>
        public int PreloadNumbers
        {
            get
            {
                return (SysGetPreloadNumbers());
            }
        }

        /// <summary>
        /// Allocates a zeroed MAX_PATH buffer, lets the native call fill it, and builds the string
        /// from the characters before the first NUL; the native bool is returned unchanged and the
        /// string is built even when it is false.
        /// </summary>
        public bool GetPreloadProgram(int LoadPriority, out String ProgramFile)
        {
            char[] Program = new char[MAX_PATH];
            bool bRet;
            bRet = SysGetPreloadProgram(LoadPriority, Program);

            // Counts characters up to the terminator: a buffer holding "a.exe" then NUL gives i =
            // 5 and the string "a.exe"; an untouched all-zero buffer gives i = 0 and an empty
            // string.
            int i = 0;
            while ((Program[i] != 0) && (i < MAX_PATH))
                i++;

            ProgramFile = new String(Program, 0, i);
            return bRet;
        }

        /// <summary>
        /// An empty ProgramFile sends a zero-filled MAX_PATH buffer whose first character is
        /// already the terminator; otherwise the buffer is exactly Length + 1 characters with a NUL
        /// appended, e.g. "app.exe" becomes 8 characters. A null ProgramFile throws
        /// NullReferenceException at the Length check.
        /// </summary>
        public bool SetPreloadProgram(int LoadPriority, String ProgramFile)
        {
            char[] Program = new char[MAX_PATH];
            if (ProgramFile.Length != 0)
                Program = (ProgramFile + "\0").ToCharArray();

            return (SysSetPreloadProgram(LoadPriority, Program));
        }
        #endregion

        #region Other Functions
        /// <summary>
        /// Passes the native result straight through.
        /// </summary>
        public bool WarmReset()
        {
            return (SysWarmReset());
        }

        /// <summary>
        /// Private, so code outside this class cannot call it.
        /// </summary>
        private  bool PowerDown()
        {
            return (SysPowerDown());
        }

        public bool StylusCalibration()
        {
            return (SysStylusCalibration());
        }

        /// <summary>
        /// The unchecked cast keeps only the low byte of the enum value; every defined CPLProgram
        /// value fits in that byte.
        /// </summary>
        public bool LaunchCPLProgram(CPLProgram Program)
        {
            return (SysLaunchCPLProgram((byte)Program));
        }

        public bool StartActiveSync()
        {
            return (SysStartActiveSync());
        }

        /// <summary>
        /// Unlike the get and set pair, this call takes no priority argument.
        /// </summary>
        public bool RemovePreloadProgram()
        {
            return (SysRemovePreloadProgram());
        }
        #endregion
    }

    /***********************************************************************/
    public class BluetoothControl
    {
        /// <summary>
        /// Buffer capacity for the PHY address read.
        /// </summary>
        const int MAX_PATH = 260;

        #region Bluetooth Control function
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBluetoothPower(out bool PowerStatus);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetBluetoothPower(bool PowerStatus);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBluetoothPHYAddress(char[] PHYAddress);
        #endregion

        #region Bluetooth Control Property
        /// <summary>
        /// Both accessors call the native library each time and discard its success flag.
        /// </summary>
        public bool EnablePower
        {
            get
            {
                bool PowerState = false;
                SysGetBluetoothPower(out PowerState);
                return (PowerState);
            }
            set
            {
                SysSetBluetoothPower(value);
            }
        }

        /// <summary>
        /// Returns String.Empty when the native call reports failure; otherwise the text up to the
        /// first NUL in the MAX_PATH buffer. Each read queries the device again.
        /// </summary>
        public String PHYAddress
        {
            get
            {
                char[] Address = new char[MAX_PATH];
                if (SysGetBluetoothPHYAddress(Address) == false)
                    return (String.Empty);

                int i = 0;
                while ((Address[i] != 0) && (i < MAX_PATH))
                    i++;

                return (new String(Address, 0, i));
            }
        }
        #endregion

    }

    /***********************************************************************/
    public enum GPRSNotifyEventType : uint
    {
        /// <summary>
        /// Event codes that NotifyEvent casts from the native int; other values come back unnamed.
        /// </summary>
        SYS_GPRS_EVENT_OPEN_PORT    = 0xAA00,
        SYS_GPRS_EVENT_AUTHENTICATED= 0xAA01,
        SYS_GPRS_EVENT_CONNECTED    = 0xAA02,
        SYS_GPRS_EVENT_DISCONNECTED = 0xAA03,
        SYS_GPRS_EVENT_CONNECT_FAILED=0xAA04,
    }

    /***********************************************************************/
    public class GPRSControl
    {
		/// <summary>
		/// Public signature for subscribers; the argument object is the shared GPRSNotifyArgs
		/// instance.
		/// </summary>
		public delegate void GPRSNotifyEventHandler(object sender, GPRSNotifyEventArgs e);

		/// <summary>
		/// Argument-free callback that GPRSMessageWindow invokes when it receives its notify
		/// message.
		/// </summary>
		internal delegate void GPRSCallback();

		/// <summary>
		/// Holding the window in a field keeps it reachable for as long as this GPRSControl is.
		/// </summary>
		private GPRSMessageWindow GPRSMsgWnd;
        /// <summary>
        /// Created once and passed to every event raised, so all handlers of all events receive the
        /// same object.
        /// </summary>
        internal GPRSNotifyEventArgs GPRSNotifyArgs = new GPRSNotifyEventArgs();

		public GPRSControl()
		{
			// Binds the window's callback to GetGPRSNotify before any message can arrive.
			GPRSMsgWnd = new GPRSMessageWindow(new GPRSCallback(GetGPRSNotify));
			// Gives the hidden window the title SysEventWnd.
			GPRSMsgWnd.Text = "SysEventWnd";
		}

        #region GPRS Control function
        [DllImport("SYSLIB.DLL", EntryPoint = "SysGPRSDialUp", SetLastError = true)]
        private static extern bool ceSysGPRSDialUp(char[] szConnection);

        [DllImport("SYSLIB.DLL", EntryPoint = "SysGPRSHangUp", SetLastError = true)]
        private static extern bool ceSysGPRSHangUp(char[] szConnection);


        /// <summary>
        /// The caller's array is passed as given; unlike SetPreloadProgram, no NUL is appended
        /// here.
        /// </summary>
        public bool SysGPRSDialUp(char[] szConnection)
        {
            return (ceSysGPRSDialUp(szConnection));
        }

        /// <summary>
        /// Same pass-through as SysGPRSDialUp.
        /// </summary>
        public bool SysGPRSHangUp(char[] szConnection)
        {
            return (ceSysGPRSHangUp(szConnection));
        }
        #endregion
        #region GPRS system notify event handler
		public event GPRSNotifyEventHandler NotifyEventHandler;

		/// <summary>
		/// Raised from the message window's WndProc; with no subscribers nothing happens.
		/// </summary>
		private void GetGPRSNotify()
		{
            if (NotifyEventHandler != null)
                NotifyEventHandler(this, GPRSNotifyArgs);
		}
        #endregion
    }

    /***********************************************************************/
    public class GPRSNotifyEventArgs: EventArgs
    {
		#region GPRS Notify Event Args function
        [DllImport("SYSLIB.DLL", EntryPoint = "SysGetLastNotifyEvent", SetLastError = true)]
        private static extern bool ceSysGetLastNotifyEvent(out int lpNotifyEvent);

        /// <summary>
        /// Internal wrapper that returns the native success flag, which the NotifyEvent property
        /// discards.
        /// </summary>
        internal bool SysGetLastNotifyEvent(out int lpNotifyEvent)
        {
            return (ceSysGetLastNotifyEvent(out lpNotifyEvent));
        }
		#endregion
        #region Notify event
        /// <summary>
        /// Queries the native last event at the moment of reading, so a handler that reads it late
        /// sees whatever event is latest then, not necessarily the one that raised the event.
        /// </summary>
        public GPRSNotifyEventType NotifyEvent
        {
            get
            {
                int eventMask;
                ceSysGetLastNotifyEvent(out eventMask);
                return ((GPRSNotifyEventType)eventMask);
            }
        }
        #endregion
    }

    /***********************************************************************/
	internal sealed class GPRSMessageWindow : MessageWindow
	{
		internal const int WM_APP = 0x8000;  
		internal const int WM_SYS_NOTIFY = 0x80C6;  

		/// <summary>
		/// Delegate supplied by GPRSControl; it is set once in the constructor.
		/// </summary>
		private GPRSControl.GPRSCallback callback;

		public GPRSMessageWindow(GPRSControl.GPRSCallback callback)
		{
			this.callback = callback;
		}

		/// <summary>
		/// Only WM_SYS_NOTIFY triggers the callback; the callback runs inside message handling,
		/// before the base call.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_SYS_NOTIFY:
					this.callback();
					break;
			}
			// Every message, WM_SYS_NOTIFY included, still goes to the base handler.
			base.WndProc(ref m);
		}
	}

    /***********************************************************************/
    public enum BKLMode : uint
    {
       /// <summary>
       /// Cast to a byte for the native mode calls; an unknown native byte comes back as an unnamed
       /// value.
       /// </summary>
       OFF         = 0x00,
       ALWAYS_ON   = 0x01,
       ENABLE_TIMER= 0x02,
    }

    /***********************************************************************/
    public enum BKLTimer : uint
    {
       /// <summary>
       /// Seconds in hex matching the names, e.g. 0x0F = 15, 0x3C = 60, 0x12C = 300 (5 minutes).
       /// </summary>
       TIMER_15_SEC=  0x0F,
       TIMER_30_SEC=  0x1E,
       TIMER_45_SEC=  0x2D,
       TIMER_1_MIN =  0x3C,
       TIMER_3_MIN =  0xB4,
       TIMER_5_MIN = 0x12C,
       TIMER_10_MIN= 0x258,
       TIMER_15_MIN= 0x384,
    }

    /***********************************************************************/
    public class BacklightControls
    {
        #region Backlight Control function
         [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBacklightMode(out byte Mode);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetBacklightMode(byte Mode);
      
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBacklight(out byte Value);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetBacklight(byte Value);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetBacklightTimer(out uint TimeCount);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetBacklightTimer(uint TimeCount);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetKBDBacklight(out byte Mode);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetKBDBacklight(byte Mode);
        #endregion

        #region Backlight Control Property
        /// <summary>
        /// Both accessors call the native library each time and discard its success flag.
        /// </summary>
        public BKLMode PanelBKLMode
        {
            get
            {
                byte Mode;
                SysGetBacklightMode(out Mode);
                return ((BKLMode)Mode);
            }
            set
            {
                SysSetBacklightMode((byte)value);
            }
        }

        /// <summary>
        /// The getter widens the native byte to int. The setter forwards only 1 through 99; 0, 100
        /// and anything outside that range are ignored without error, so setting 100 leaves the
        /// current level unchanged.
        /// </summary>
        public int Value
        {
            get
            {
                byte Light;
                SysGetBacklight(out Light);
                return (Light);
            }
            set
            {
                if ((value>0)&&(value<100))
                    SysSetBacklight((byte)value);
            }
        }

        /// <summary>
        /// Passed as a uint, so the timer values are not narrowed; an unknown native value is
        /// returned unnamed.
        /// </summary>
        public BKLTimer Timer
        {
            get
            {
                uint Time;
                SysGetBacklightTimer(out Time);
                return ((BKLTimer)Time);
            }
            set
            {
                SysSetBacklightTimer((uint)value);
            }
        }
        
        /// <summary>
        /// Uses the same BKLMode values as the panel but a separate native pair.
        /// </summary>
        public BKLMode KeypadBKLMode
        {
            get
            {
                byte Mode;
                SysGetKBDBacklight(out Mode);
                return ((BKLMode)Mode);
            }
            set
            {
                SysSetKBDBacklight((byte)value);
            }
        }
        #endregion
    }

    /***********************************************************************/
    public enum KBDInputMode : uint
    {
        /// <summary>
        /// Cast to a byte for SysSetKBDInputMode; an unknown native byte comes back unnamed.
        /// </summary>
        NUMERAL_MODE        =0,
        CAPITAL_CHAR_MODE   =1,
        LOWERCASE_CHAR_MODE =2,
        FUNCTION_MODE       =3
    }

    /***********************************************************************/
    public enum VKCode : uint
    {
        /// <summary>
        /// Passed to the native keypad calls as uint.
        /// </summary>
        ALL_Keys=0x00, 
        KEY_0   =0x30, 
        KEY_1   =0x31, 
        KEY_2   =0x32, 
        KEY_3   =0x33, 
        KEY_4   =0x34, 
        KEY_5   =0x35, 
        KEY_6   =0x36, 
        KEY_7   =0x37, 
        KEY_8   =0x38, 
        KEY_9   =0x39, 
        TAB_KEY =0x09, 
        SPACE_KEY = 0x20, 
        ESC_KEY =0x1B,
        BACK_KEY=0x08, 
        ENTER_KEY=0x0D,
        UP_KEY  =0x26, 
        DOWN_KEY=0x28, 
        LEFT_KEY=0x25, 
        RIGHT_KEY=0x27,
        DOT_KEY =0xBE, 
        SCAN_KEY=0xEA, 
        FN_KEY  =0xE3, 
        COMBO_KEY=0xE4,
        POWER_KEY=0x88
    }

    /***********************************************************************/
    public class KeypadControl
    {
        #region Keypad Control function
        /// <summary>
        /// Declared with ref rather than out, so the value already in the managed variable is
        /// marshaled in as well as back out.
        /// </summary>
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetKBDInputMode(ref byte InputMode);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetKBDInputMode(byte InputMode);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetKeypadState(uint VK_Code,ref bool LockState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetKeypadState(uint VK_Code,bool LockState);
        #endregion

        #region Keypad Control Property
        public KBDInputMode InputMode
        {
            get
            {
                // Initialising to zero is required because the variable is passed by ref.
                byte Mode = 0;
                SysGetKBDInputMode(ref Mode);
                return ((KBDInputMode)Mode);
            }

            set
            {
                SysSetKBDInputMode((byte)value);
            }
        }

        /// <summary>
        /// Because LockState is ref, the caller must assign it before calling; the native success
        /// flag is returned.
        /// </summary>
        public bool GetKeypadState(VKCode KeyCode, ref bool LockState)
        {
            return (SysGetKeypadState((uint)KeyCode, ref LockState));
        }

        /// <summary>
        /// Returns the native success flag unchanged.
        /// </summary>
        public bool SetKeypadState(VKCode KeyCode, bool LockState)
        {
            return (SysSetKeypadState((uint)KeyCode, LockState));
        }
        #endregion
    }

    /***********************************************************************/
    public class TouchPanelControl
    {
        #region Enable/Disable  Touch panel function
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetTouchPanelState(out bool PowerStatus);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetTouchPanelState(bool PowerStatus);
        #endregion

        #region Enable/Disable  Touch panel Property
        /// <summary>
        /// Both accessors call the native library each time and discard its success flag.
        /// </summary>
        public bool Enable
        {
            get
            {
                bool TouchPanelStat = false;
                SysGetTouchPanelState(out TouchPanelStat);
                return (TouchPanelStat);
            }
            set
            {
                SysSetTouchPanelState(value);
            }
        }
        #endregion
    }

    /***********************************************************************/
    public class WLANControl
    {
        /// <summary>
        /// Buffer capacity for the PHY address read.
        /// </summary>
        const int MAX_PATH = 260;

        #region WLAN Control function
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetWLANPower(out bool PowerStatus);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetWLANPower(bool PowerStatus);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetWLANPHYAddress(char[] PHYAddress);
        #endregion

        #region WLAN Control Property
        /// <summary>
        /// Same pattern as BluetoothControl.EnablePower.
        /// </summary>
        public bool EnablePower
        {
            get
            {
                bool PowerState = false;
                SysGetWLANPower(out PowerState);
                return (PowerState);
            }
            set
            {
                SysSetWLANPower(value);
            }
        }

        /// <summary>
        /// Returns String.Empty on native failure, otherwise the text before the first NUL; each
        /// read queries the device again.
        /// </summary>
        public String PHYAddress
        {
            get
            {
                char[] Address = new char[MAX_PATH];
                if (SysGetWLANPHYAddress(Address) == false)
                    return (String.Empty);

                int i=0;
                while ((Address[i] != 0) && (i < MAX_PATH))
                    i++; 

                return (new String(Address, 0, i));
            }
        }
        #endregion
       }

    /***********************************************************************/
    public enum FnVKCode : uint
    {
        /// <summary>
        /// Four consecutive key codes, 0x70 through 0x73, passed to the native calls as uint.
        /// </summary>
        F1_Key = 0x70,
        F2_Key = 0x71,
        F3_Key = 0x72,
        F4_Key = 0x73
    }

    /***********************************************************************/
    public class FunctionKeyControl
    {
        /// <summary>
        /// Capacity of the file name and parameter buffers.
        /// </summary>
        const uint MAX_PATH = 260;

        #region Fn Keys Control function
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetFxKeyPrograms(uint VK_Code, char[] FileName, char[] Parameters);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetFxKeyPrograms(uint VK_Code, char[] FileName, char[] Parameters);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetFxKeyState(uint VK_Code, out bool EnableState);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysSetFxKeyState(uint VK_Code, bool EnableState);
        #endregion

        #region Fn Keys Control Function
        /// <summary>
        /// On native failure both outputs are set to empty strings and false is returned; otherwise
        /// each buffer is cut at its own first NUL, e.g. "calc.exe" and "-x" give FileName
        /// "calc.exe" and Parameters "-x".
        /// </summary>
        public bool GetPrograms(FnVKCode KeyCode, out String FileName, out String Parameters)
        {
            char[] Program = new char[MAX_PATH];
            char[] Param   = new char[MAX_PATH];

            if (SysGetFxKeyPrograms((uint)KeyCode,Program,Param) == false)
            {
                FileName = "";
                Parameters = "";
                return (false);
            }

            int i = 0;
            while ((Program[i] != 0) && (i < MAX_PATH))
                i++;
            FileName = new String(Program, 0, i);

            // The counter is reset so the parameter buffer is scanned from its own start.
            i = 0;
            while ((Param[i] != 0) && (i < MAX_PATH))
                i++;
            Parameters = new String(Param, 0, i);

            return(true);
        }

        /// <summary>
        /// Each string is handled on its own: empty sends a zero-filled MAX_PATH buffer, anything
        /// else becomes Length + 1 characters with a NUL appended. A null argument throws
        /// NullReferenceException at its Length check.
        /// </summary>
        public bool SetPrograms(FnVKCode KeyCode, String FileName, String Parameters)
        {
            char[] Program= new char[MAX_PATH];
            if (FileName.Length != 0)
                Program = (FileName + "\0").ToCharArray();

            char[] Param  = new char[MAX_PATH];
            if (Parameters.Length != 0)
                Param = (Parameters + "\0").ToCharArray();

            return(SysSetFxKeyPrograms((uint)KeyCode, Program, Param));
        }

        /// <summary>
        /// Returns the native success flag; EnableState is whatever the native call writes.
        /// </summary>
        public bool GetState(FnVKCode KeyCode, out bool EnableState)
        {
            return(SysGetFxKeyState((uint)KeyCode, out EnableState));
        }

        public bool SetState(FnVKCode KeyCode, bool EnableState)
        {
            return(SysSetFxKeyState((uint)KeyCode, EnableState));
        }
        #endregion
    }

    /***********************************************************************/
    public class DeviceInfo
    {
        /// <summary>
        /// Capacity of every info buffer in this class.
        /// </summary>
        const uint MAX_PATH = 260;

        #region Device Info function
        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetModelName(char[] ModelName);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetSerialNumber(char[] pSerialNumber);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetFirmwareVersion(char[] FirmwareVersion);

        [DllImport("SYSLIB.DLL", SetLastError = true)]
        private static extern bool SysGetLibraryVersion(char[] LibraryVersion);
        #endregion

        #region Device Info Property
        /// <summary>
        /// Each info property makes one native call per read, returns String.Empty when it reports
        /// failure, and otherwise returns the text before the first NUL.
        /// </summary>
        public String ModelName
        {
            get
            {
                char[] Model = new char[MAX_PATH];
                if (SysGetModelName(Model) == false)
                    return(String.Empty);

                int i=0;
                while ((Model[i] != 0) && (i < MAX_PATH))
                    i++; 
                return (new String(Model, 0, i));
            }
        }

        /// <summary>
        /// Same pattern as ModelName through SysGetSerialNumber.
        /// </summary>
        public String SerialNumber
        {
            get
            {
                char[] Serial = new char[MAX_PATH];
                if (SysGetSerialNumber(Serial) == false)
                    return (String.Empty);

                int i = 0;
                while ((Serial[i] != 0) && (i < MAX_PATH))
                    i++;
                 return (new String(Serial, 0, i));
            }
                
        }

        /// <summary>
        /// Same pattern as ModelName through SysGetFirmwareVersion.
        /// </summary>
        public String FirmwareVersion
        {
            get
            {
                char[] Version= new char[MAX_PATH];
                if (SysGetFirmwareVersion(Version) == false)
                    return (String.Empty);

                int i = 0;
                while ((Version[i] != 0) && (i < MAX_PATH))
                    i++;
                return (new String(Version, 0, i));
            }
        }

        /// <summary>
        /// Same pattern as ModelName through SysGetLibraryVersion.
        /// </summary>
        public String LibraryVersion
        {
            get
            {
                char[] Version= new char[MAX_PATH];
                if (SysGetLibraryVersion(Version) == false)
                    return (String.Empty);

                int i = 0;
                while ((Version[i] != 0) && (i < MAX_PATH))
                    i++;
                return (new String(Version, 0, i));
            }
        }
        #endregion
    }
}
