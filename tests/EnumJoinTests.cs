/*
 * Tests check that every command type value is distinct, that a saved and reopened default serial
 * driver keeps its command types in order, and the leading bytes of a serial option's information
 * frame for a mutex command.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.Driver;
using Xunit;

namespace mineTix.Tests
{
    public class EnumJoinTests
    {
        [Fact]
        public void CommandTypeList_IntoHashtable_HasOneEntryPerName()
        {
            // The status and hardware editors key a Hashtable by every command type; two names
            // with one value would throw on Add.
            Hashtable indices = new Hashtable();
            // Enum.GetValues yields one item per declared name, duplicates included, which is what
            // lets this loop catch a shared value.
            foreach (tvDeviceCommandType type in Enum.GetValues(typeof(tvDeviceCommandType)))
            {
                indices.Add(type, 0);
            }
            Assert.Equal(Enum.GetNames(typeof(tvDeviceCommandType)).Length, indices.Count);
        }

        [Fact]
        public void DefaultSerialDriver_SavedAndOpened_KeepsEachCommandType()
        {
            string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tvd");
            // A random file name in the temp folder keeps separate runs from writing the same
            // file.
            tvDataServiceDevice.DeviceFileSave(fileName, tvDeviceBuilder.DeviceSerialDefault());

            IDeviceDriver opened = tvDataServiceDevice.DeviceFileOpen(fileName);

            tvDeviceCommandType[] types = opened.Commands.Cast<IDeviceCommand>().Select(c => c.CommandType).ToArray();
            // Six commands are expected after the round trip: one byte, four integer and one
            // status mutex, in this order.
            Assert.Equal(new[] { tvDeviceCommandType.tvDeviceCommandByte, tvDeviceCommandType.tvDeviceCommandInteger,
                tvDeviceCommandType.tvDeviceCommandInteger, tvDeviceCommandType.tvDeviceCommandInteger,
                tvDeviceCommandType.tvDeviceCommandInteger, tvDeviceCommandType.tvDeviceCommandStatusMutex }, types);
        }

        [Fact]
        public void SerialOptionInformation_ForMutexCommand_StartsLikeTheNetworkOption()
        {
            byte[] frame = new tvDeviceCommandSerialOption("On").ToInformation(tvDeviceCommandType.tvDeviceCommandStatusMutex, 2, 1, 0);

            // Only the first five bytes are compared; the rest of the frame is not checked here.
            Assert.Equal(new byte[] { (byte)'D', 2, (byte)'m', 1, 0 }, frame.Take(5).ToArray());
        }
    }
}
