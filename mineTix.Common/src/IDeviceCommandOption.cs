namespace mineTix.Common
{
   /// <summary>
   /// IDeviceCommandOption is an interface for the DeviceControlCommandOption and
   /// DeviceCommandInformationOption type.
   /// An implementor of this interface must implemented the property Header and 
   /// the methods ToBytes, ToControl and ToInformation
   /// </summary>
    public interface IDeviceCommandOption
    {
    #region Interface Properties
        byte[] Header { get; }
        tvPortType PortType { get; }
        string Name { get; set; }
        bool IsSelected { get; set; }
    #endregion        
    #region  Interface Methods
        /// <summary>
        /// Each option writes its own bytes.
        /// </summary>
        byte[] ToBytes();
        /// <summary>
        /// The option is addressed by command type, port, command index and its own index, so all
        /// four must match what the device stores.
        /// </summary>
        byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex);
        byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex);
    #endregion        
    }
}
