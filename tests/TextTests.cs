/*
 * Covers device-information strings, radio addresses that read as empty while power is off, and
 * paths kept in preload slots and function-key entries. Failed lookups hand back empty strings,
 * not null.
 */
using SYSLIB;
using Xunit;

namespace SYSLIB.Tests
{
    // Text that the library hands to the device, and reads back from the buffers the device fills.
    public class TextTests
    {
        [Fact]
        public void DeviceInformation()
        {
            DeviceInfo info = new DeviceInfo();
            Assert.Equal("SYSLIB stand-in", info.ModelName);
            Assert.Equal("STANDIN-0001", info.SerialNumber);
            Assert.Equal("0.0-stand-in", info.FirmwareVersion);
            Assert.Equal("0.0-stand-in", info.LibraryVersion);
        }

        [Fact]
        public void RadioAddressOnlyWhilePowerIsOn()
        {
            BluetoothControl bluetooth = new BluetoothControl();
            bluetooth.EnablePower = true;
            Assert.Equal("02:00:00:00:00:01", bluetooth.PHYAddress);
            bluetooth.EnablePower = false;
            // With power off the address is an empty string, not null.
            Assert.Equal(string.Empty, bluetooth.PHYAddress);

            WLANControl wlan = new WLANControl();
            wlan.EnablePower = true;
            Assert.Equal("02:00:00:00:00:02", wlan.PHYAddress);
            wlan.EnablePower = false;
            Assert.Equal(string.Empty, wlan.PHYAddress);
        }

        [Fact]
        public void PreloadPrograms()
        {
            SystemControl system = new SystemControl();
            string file;
            Assert.True(system.SetPreloadProgram(2, @"\Windows\scanner.exe"));
            Assert.True(system.SetPreloadProgram(7, @"\Program Files\app.exe"));
            // Slots 2 and 7 give a count of 2, so PreloadNumbers counts stored entries, not the
            // highest slot index.
            Assert.Equal(2, system.PreloadNumbers);
            Assert.True(system.GetPreloadProgram(2, out file));
            Assert.Equal(@"\Windows\scanner.exe", file);
            Assert.True(system.GetPreloadProgram(7, out file));
            Assert.Equal(@"\Program Files\app.exe", file);

            // RemovePreloadProgram takes no slot and clears them all, so the count drops from 2 to
            // 0.
            Assert.True(system.RemovePreloadProgram());
            Assert.Equal(0, system.PreloadNumbers);
            Assert.False(system.GetPreloadProgram(2, out file));
            // A failed lookup still assigns the out parameter, and it assigns "" rather than null.
            Assert.Equal("", file);
        }

        [Fact]
        public void FunctionKeyPrograms()
        {
            FunctionKeyControl keys = new FunctionKeyControl();
            string file, parameters;
            Assert.True(keys.SetPrograms(FnVKCode.F1_Key, @"\Windows\calc.exe", "/mode 2"));
            Assert.True(keys.GetPrograms(FnVKCode.F1_Key, out file, out parameters));
            Assert.Equal((@"\Windows\calc.exe", "/mode 2"), (file, parameters));

            // F4 has no program in this test, so the lookup answers false and sets both outputs to
            // "".
            Assert.False(keys.GetPrograms(FnVKCode.F4_Key, out file, out parameters));
            Assert.Equal(("", ""), (file, parameters));
        }
    }
}
