/*
 * Checks that SYSLIB controls read back what was set: on/off switches through one helper,
 * power-scheme times, backlight and keypad settings, and function-key states, plus the fixed power
 * readings and the success answers of system actions. Tests share one device and reset nothing, so
 * a value one test leaves can be seen by a later one. For that reason each assertion reads only
 * after the same test has set the value.
 */
using System;
using SYSLIB;
using Xunit;

// One device a process: no two tests may use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYSLIB.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Setting true and then false catches a getter stuck at either value. Ending on false
        /// leaves the switch off for any later test.
        /// </summary>
        private static void AssertSwitches(Func<bool> get, Action<bool> set)
        {
            set(true);
            Assert.True(get());
            set(false);
            Assert.False(get());
        }

        [Fact]
        public void GPSPower()
        {
            GPS gps = new GPS();
            AssertSwitches(() => gps.GPSPowerOn, on => gps.GPSPowerOn = on);
        }

        [Fact]
        public void RFIDPower()
        {
            RFIDControl rfid = new RFIDControl();
            AssertSwitches(() => rfid.EnablePower, on => rfid.EnablePower = on);
        }

        [Fact]
        public void VibratorPower()
        {
            VibratorControl vibrator = new VibratorControl();
            AssertSwitches(() => vibrator.EnablePower, on => vibrator.EnablePower = on);
        }

        [Fact]
        public void BluetoothPower()
        {
            BluetoothControl bluetooth = new BluetoothControl();
            AssertSwitches(() => bluetooth.EnablePower, on => bluetooth.EnablePower = on);
        }

        [Fact]
        public void WLANPower()
        {
            WLANControl wlan = new WLANControl();
            AssertSwitches(() => wlan.EnablePower, on => wlan.EnablePower = on);
        }

        [Fact]
        public void TouchPanel()
        {
            TouchPanelControl touchPanel = new TouchPanelControl();
            AssertSwitches(() => touchPanel.Enable, on => touchPanel.Enable = on);
        }

        [Fact]
        public void SoftInputPanel()
        {
            SystemControl system = new SystemControl();
            AssertSwitches(() => system.SIPState, shown => system.SIPState = shown);
        }

        /// <summary>
        /// Both halves set the three times in opposite orders with new values. If setting one time
        /// also reset the other two, only the last one set would still match, so the tuple
        /// assertion would fail.
        /// </summary>
        [Fact]
        public void PowerSchemeTimeSetAloneKeepsTheOtherTwo()
        {
            SystemControl system = new SystemControl();

            system.AC_UserIdleTime = ACPowerScheme.SCHEME_1_MIN;
            system.AC_SystemIdleTime = ACPowerScheme.SCHEME_2_MIN;
            system.AC_SuspendTime = ACPowerScheme.SCHEME_5_MIN;
            Assert.Equal((ACPowerScheme.SCHEME_1_MIN, ACPowerScheme.SCHEME_2_MIN, ACPowerScheme.SCHEME_5_MIN),
                (system.AC_UserIdleTime, system.AC_SystemIdleTime, system.AC_SuspendTime));
            system.AC_SuspendTime = ACPowerScheme.SCHEME_10_MIN;
            system.AC_SystemIdleTime = ACPowerScheme.SCHEME_15_MIN;
            system.AC_UserIdleTime = ACPowerScheme.SHCEME_30_MIN;
            Assert.Equal((ACPowerScheme.SHCEME_30_MIN, ACPowerScheme.SCHEME_15_MIN, ACPowerScheme.SCHEME_10_MIN),
                (system.AC_UserIdleTime, system.AC_SystemIdleTime, system.AC_SuspendTime));

            system.Battery_UserIdleTime = BatteryPowerScheme.SCHEME_1_MIN;
            system.Battery_SystemIdleTime = BatteryPowerScheme.SCHEME_2_MIN;
            system.Battery_SuspendTime = BatteryPowerScheme.SCHEME_3_MIN;
            Assert.Equal((BatteryPowerScheme.SCHEME_1_MIN, BatteryPowerScheme.SCHEME_2_MIN, BatteryPowerScheme.SCHEME_3_MIN),
                (system.Battery_UserIdleTime, system.Battery_SystemIdleTime, system.Battery_SuspendTime));
            system.Battery_SuspendTime = BatteryPowerScheme.SCHEME_4_MIN;
            system.Battery_SystemIdleTime = BatteryPowerScheme.SCHEME_5_MIN;
            system.Battery_UserIdleTime = BatteryPowerScheme.SCHEME_NEVER;
            Assert.Equal((BatteryPowerScheme.SCHEME_NEVER, BatteryPowerScheme.SCHEME_5_MIN, BatteryPowerScheme.SCHEME_4_MIN),
                (system.Battery_UserIdleTime, system.Battery_SystemIdleTime, system.Battery_SuspendTime));
        }

        /// <summary>
        /// Asserts the fixed readings this setup reports: AC line present, main battery high and
        /// charging, backup battery high and not charging.
        /// </summary>
        [Fact]
        public void ACLineAndBatteryState()
        {
            SystemControl system = new SystemControl();
            Assert.True(system.ACLineState);
            Assert.Equal(BatteryPowerLevel.HIGH, system.MainBatteryPowerLevel);
            Assert.True(system.MainBatteryChargeState);
            Assert.Equal(BatteryPowerLevel.HIGH, system.BackupBatteryPowerLevel);
            Assert.False(system.BackupBatteryChargeState);
        }

        /// <summary>
        /// All four settings are set before any is read, so a setter that overwrote another setting
        /// would show up here.
        /// </summary>
        [Fact]
        public void Backlight()
        {
            BacklightControls backlight = new BacklightControls();
            backlight.PanelBKLMode = BKLMode.ALWAYS_ON;
            backlight.Timer = BKLTimer.TIMER_5_MIN;
            backlight.KeypadBKLMode = BKLMode.ENABLE_TIMER;
            backlight.Value = 99;
            Assert.Equal(BKLMode.ALWAYS_ON, backlight.PanelBKLMode);
            Assert.Equal(BKLTimer.TIMER_5_MIN, backlight.Timer);
            Assert.Equal(BKLMode.ENABLE_TIMER, backlight.KeypadBKLMode);
            Assert.Equal(99, backlight.Value);

            // After 1 is accepted, 0 and 100 must be refused, because the level still reads 1
            // afterwards. So 1 and 99 lie inside the accepted range, as does the 80 the example
            // program sets.
            backlight.Value = 1;
            backlight.Value = 0;
            backlight.Value = 100;
            Assert.Equal(1, backlight.Value);
        }

        [Fact]
        public void KeypadInputModeAndKeyLock()
        {
            KeypadControl keypad = new KeypadControl();
            keypad.InputMode = KBDInputMode.LOWERCASE_CHAR_MODE;
            Assert.Equal(KBDInputMode.LOWERCASE_CHAR_MODE, keypad.InputMode);

            // The value starts false, so if GetKeypadState returned true without writing through
            // the ref parameter, the next assertion would fail.
            bool locked = false;
            Assert.True(keypad.SetKeypadState(VKCode.SCAN_KEY, true));
            Assert.True(keypad.GetKeypadState(VKCode.SCAN_KEY, ref locked));
            Assert.True(locked);
            keypad.SetKeypadState(VKCode.SCAN_KEY, false);
            keypad.GetKeypadState(VKCode.SCAN_KEY, ref locked);
            Assert.False(locked);
        }

        /// <summary>
        /// Disables F2 first and then enables it again, so F2 is left enabled for any later test.
        /// </summary>
        [Fact]
        public void FunctionKeyEnabledState()
        {
            FunctionKeyControl keys = new FunctionKeyControl();
            bool enabled;
            Assert.True(keys.SetState(FnVKCode.F2_Key, false));
            Assert.True(keys.GetState(FnVKCode.F2_Key, out enabled));
            Assert.False(enabled);
            keys.SetState(FnVKCode.F2_Key, true);
            keys.GetState(FnVKCode.F2_Key, out enabled);
            Assert.True(enabled);
        }

        /// <summary>
        /// These calls are checked only for a true answer; nothing is read back after them.
        /// </summary>
        [Fact]
        public void SystemActions()
        {
            SystemControl system = new SystemControl();
            Assert.True(system.WarmReset());
            Assert.True(system.StylusCalibration());
            Assert.True(system.LaunchCPLProgram(CPLProgram.Net_Connections));
            Assert.True(system.StartActiveSync());
        }
    }
}
