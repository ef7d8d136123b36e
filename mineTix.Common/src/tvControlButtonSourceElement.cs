/*
 * Describes one source button as four values: a cluster group, a device command index, a device
 * command option index and a command name, the same fields tvControlButtonPanelElement has. The
 * constructors set defaults of zero and an empty string, copy another element field by field, or
 * take all four values directly. The properties read and write the fields with no range or null
 * checks, so any value is accepted.
 */
namespace mineTix.Common
{
    using System;

    public class tvControlButtonSourceElement
    {
        #region Enumerators
        #endregion

        #region Fields and Variables

        private Int16 _clusterGroup = 0;
        private int _deviceCommandIndex = 0;
        private int _deviceCommandOptionIndex = 0;
        private string _commandName = String.Empty;
        #endregion

        #region Constructors
        public tvControlButtonSourceElement()
        {
            _clusterGroup = 0;
            _deviceCommandIndex = 0;
            _deviceCommandOptionIndex = 0;
            _commandName = string.Empty;
        }

        /// <summary>
        /// element must not be null; the three numbers are copied by value and the name string
        /// reference is shared.
        /// </summary>
        public tvControlButtonSourceElement(tvControlButtonSourceElement element)
        {
            _clusterGroup = element.ClusterGroup;
            _deviceCommandIndex = element.DeviceCommandIndex;
            _deviceCommandOptionIndex = element.DeviceCommandOptionIndex;
            _commandName = element.CommandName;
        }

        /// <summary>
        /// The cluster group is a 16-bit value while both indexes are full ints.
        /// </summary>
        public tvControlButtonSourceElement(Int16 clustergroup, int devicecommandindex, int devicecommandoptionindex, string commandname)
        {
            _clusterGroup = clustergroup;
            _deviceCommandIndex = devicecommandindex;
            _deviceCommandOptionIndex = devicecommandoptionindex;
            _commandName = commandname;
        }
        #endregion

        #region Interface

        public short ClusterGroup { get => _clusterGroup; set => _clusterGroup = value; }
        public int DeviceCommandIndex { get => _deviceCommandIndex; set => _deviceCommandIndex = value; }
        public int DeviceCommandOptionIndex { get => _deviceCommandOptionIndex; set => _deviceCommandOptionIndex = value; }
        public string CommandName { get => _commandName; set => _commandName = value; }
        #endregion


    }
}
