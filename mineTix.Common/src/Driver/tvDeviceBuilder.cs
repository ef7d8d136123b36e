/*
 * Builds ready-made device definitions with default commands for the platform, serial, output and
 * input device kinds. Each static method returns a new object, so callers can modify the result
 * without affecting later calls. The serial default is the only one that fills in options and
 * transmit/receive placeholders, and the output default is an untouched new instance.
 */
namespace mineTix.Common.Driver
{
    public class tvDeviceBuilder
    {
        public tvDeviceBuilder()
        {
        }

        public static tvDevicePlatform DevicePlatformDefault()
        {
            // The nested Commands initializer calls Add, in the order listed, on the collection
            // the tvDevicePlatform constructor already created, rather than assigning a new
            // collection.
            return new tvDevicePlatform()
            {
                Commands = 
                {
                    new tvDeviceCommandPlatform("Date", tvDeviceCommandType.tvDeviceCommandDate),
                    new tvDeviceCommandPlatform("Time", tvDeviceCommandType.tvDeviceCommandTime),
                    new tvDeviceCommandPlatform("System Off Seconds", tvDeviceCommandType.tvDeviceCommandInteger)
                }
            };
        }

        public static tvDeviceSerial DeviceSerialDefault()
        {
            tvDeviceSerial deviceSerial = new tvDeviceSerial();
            
            tvDeviceCommandSerial powerOption = new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandByte,"Device Power");
            powerOption.IsSelected = true;
            tvDeviceCommandSerialOption standbyOption = new tvDeviceCommandSerialOption("!Standby");
            tvDeviceCommandSerialOption offOption = new tvDeviceCommandSerialOption("Off");
            tvDeviceCommandSerialOption onOption = new tvDeviceCommandSerialOption("On");
            // Options are added in this order, so !Standby, Off and On sit at positions 0, 1 and 2
            // of the power command's option list.
            powerOption.Options.Add(standbyOption);
            powerOption.Options.Add(offOption);
            powerOption.Options.Add(onOption);
            for (int i = 0; i < powerOption.Options.Count; i++)
            {
                tvDeviceCommandSerialOption powerCommandOption = (tvDeviceCommandSerialOption)powerOption.Options[i];
                powerCommandOption.Transmit = "0";
                powerCommandOption.Receive = "0";
                powerCommandOption.Feedback = "0";
                powerCommandOption.IsSelected = true;
            }
            deviceSerial.Commands.Add(powerOption);

            deviceSerial.Commands.Add(new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandInteger, "Remaining Maintenance Hours"));
            deviceSerial.Commands.Add(new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandInteger, "Monthly Usage Hours"));
            deviceSerial.Commands.Add(new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandInteger, "Total Usage Hours"));
            deviceSerial.Commands.Add(new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandInteger, "Remaining Lamp Hours"));

            // Only the five commands added so far get "0" transmit and receive strings; Device
            // Connected is added after this loop and keeps the values its constructor set. The
            // cast requires every command in the collection to be a tvDeviceCommandSerial.
            for (int i = 0; i < deviceSerial.Commands.Count; i++)
            {
                tvDeviceCommandSerial serialCommand = (tvDeviceCommandSerial)deviceSerial.Commands[i];
                serialCommand.Transmit = "0";
                serialCommand.Receive = "0";
            }

            // Mutex status command with No at position 0 and Yes at position 1; its options get no
            // transmit, receive or selection values here.
            tvDeviceCommandSerial networkOption = new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandStatusMutex, "Device Connected");
            tvDeviceCommandSerialOption connectOptionNo = new tvDeviceCommandSerialOption("No");
            tvDeviceCommandSerialOption connectOptionYes = new tvDeviceCommandSerialOption("Yes");
            networkOption.Options.Add(connectOptionNo);
            networkOption.Options.Add(connectOptionYes);
            deviceSerial.Commands.Add(networkOption);

            deviceSerial.DeviceType = 1;

            return deviceSerial;
        }

        public static tvDeviceOutput DeviceOutputDefault()
        {
            tvDeviceOutput deviceOutput = new tvDeviceOutput();            

            return deviceOutput;
        }

        public static tvDeviceInput DeviceInputDefault()
        {
            tvDeviceInput deviceInput = new tvDeviceInput(50);

            return deviceInput;
        }
    }
}
