/*
 * Command-line demonstration of the SYSLIB controls: given one connection name, it prints the
 * device details, turns Bluetooth power on, sets the backlight, stores and reads back preload slot
 * 0, then dials up and hangs up GPRS on that connection, printing each notification the control
 * raises.
 */
using System;
using SYSLIB;

namespace SYSLIB.Example
{
    // A caller's part: create the library's controls and print what the device reports.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- CONNECTION_NAME");
                // Exit code 2 marks wrong usage. A finished run returns 0 even when the GPRS calls
                // answer false.
                return (2);
            }

            DeviceInfo info = new DeviceInfo();
            Console.WriteLine("Model {0}, serial {1}, firmware {2}, library {3}",
                info.ModelName, info.SerialNumber, info.FirmwareVersion, info.LibraryVersion);

            BluetoothControl bluetooth = new BluetoothControl();
            bluetooth.EnablePower = true;
            Console.WriteLine("Bluetooth power {0}, address {1}", bluetooth.EnablePower, bluetooth.PHYAddress);

            BacklightControls backlight = new BacklightControls();
            backlight.Value = 80;
            Console.WriteLine("Backlight level {0}", backlight.Value);

            SystemControl system = new SystemControl();
            string program;
            system.SetPreloadProgram(0, @"\Windows\scanner.exe");
            system.GetPreloadProgram(0, out program);
            Console.WriteLine("Preload program 0: {0} ({1} in all)", program, system.PreloadNumbers);

            GPRSControl gprs = new GPRSControl();
            gprs.NotifyEventHandler += (sender, e) => Console.WriteLine("  GPRS notification: {0}", e.NotifyEvent);
            Console.WriteLine("GPRS dial-up to {0}:", args[0]);
            // The GPRS calls take a char array. The name is ended with a null character, the same
            // form the tests pass, so a name of 8 characters becomes an array of 9.
            char[] connection = (args[0] + "\0").ToCharArray();
            Console.WriteLine("GPRS dial-up answered {0}", gprs.SysGPRSDialUp(connection));
            Console.WriteLine("GPRS hang-up answered {0}", gprs.SysGPRSHangUp(connection));
            return (0);
        }
    }
}
