namespace mineTix.Common
{
    /// <summary>
    /// IDeviceCommand is an interface for ControlCommand and InformationCommand.
    /// An implementor of this interface must implemented the property Header and 
    /// the methods ToBytes, ToInformation and ToControl
    /// </summary>
       public interface IDeviceCommand
    {
    #region Interface Properties

        /// <summary>
        /// Fixed bytes that start the command when written.
        /// </summary>
        byte[] Header { get; }
        tvDeviceCommandType CommandType { get;}
        string CommandChar {get;}
        string Name {get; set;}
        byte[] Value { get; set; }
        string ValueString { get; }
        /// <summary>
        /// The options that go with this command, written after it by implementors.
        /// </summary>
        tvDeviceCommandOptionCollection Options { get; set; }
    #endregion       
    #region Interface Methods
        
        /// <summary>
        /// toBytes used for client side 
        /// writes the device command wrapper
        /// </summary>
        /// <returns>Returns a byte stream</returns>
        byte[] ToBytes();

        /// <summary>
        /// toBytes... used for client side
        /// packages the fields of the device command into a single byte stream.
        /// </summary>
        /// <returns>Returns a byte stream</returns>
          byte[] ToBytes_a();
     
        /// <summary>
        /// ToInformation()... used on server side
        /// packets the device command into a byte stream to send to the updater
        /// </summary>
        /// <param name="portNumber">the port number of the port the command li is on</param>
        /// <param name="commandIndex">a unique index number that represents the command</param>
        /// <returns></returns>
        byte[] ToInformation(int portNumber, int commandIndex);

        /// <summary>
        /// ToControl()... used on server side
        /// packets the device command into a byte stream to send to the updater
        /// </summary>
        /// <param name="portNumber">the port number of the port the command li is on</param>
        /// <param name="commandIndex">a unique index number that represents the command</param>
        /// <returns></returns>
        byte[] ToControl(int portNumber, int commandIndex);
    #endregion           
    }
}
