/*
 * Packs eight independent on/off options for a serial operation into one byte, and unpacks them
 * again. Each flag owns one bit, from AllowTransmit at 0x01 up to IncludeChecksum at 0x80.
 * SetOperation decodes a byte into the flags and GetOperation rebuilds the byte, so the two
 * round-trip exactly. The properties can change single flags between those calls.
 */
namespace mineTix.Common.Driver
{
	public class tvSerialOperation
	{
		private bool _allowTransmit = false;
		private bool _checkForReturn = false;
		private bool _allowDuringPowerOff = false;
		private bool _useReturnArray = false;
		private bool _useSpecialFeedback = false;
		private bool _reportError = false;
		private bool _returnReceivedValue = false;
		private bool _includeChecksum = false;

		/// <summary>
		/// These masks are used only for decoding, and GetOperation writes the same values as
		/// literals, so a change to one mask must also be made there.
		/// </summary>
		private const byte allowTransmit = 1;
		private const byte checkForReturn = 2;
		private const byte allowDuringPowerOff = 4;
		private const byte useReturnArray = 8;
		private const byte useSpecialFeedback = 16;
		private const byte reportError = 32;
		private const byte returnReceivedValue = 64;
		private const byte includeChecksum = 128;

		/// <summary>
		/// All flags start false, so GetOperation on a fresh instance returns 0x00.
		/// </summary>
		public tvSerialOperation()
		{
		}
		
		public tvSerialOperation(byte operation)
		{
			SetOperation(operation);
		}

		public bool AllowTransmit
		{
			get { return _allowTransmit; }
			set { _allowTransmit = value; }
		}

		public bool CheckForReturn
		{
			get { return _checkForReturn; }
			set { _checkForReturn = value; }
		}

		public bool AllowDuringPowerOff
		{
			get { return _allowDuringPowerOff; }
			set { _allowDuringPowerOff = value; }
		}

		public bool UseReturnArray
		{
			get { return _useReturnArray; }
			set { _useReturnArray = value; }
		}

		public bool UseSpecialFeedback
		{
			get { return _useSpecialFeedback; }
			set { _useSpecialFeedback = value; }
		}

		public bool ReportError
		{
			get { return _reportError; }
			set { _reportError = value; }
		}

		public bool ReturnReceivedValue
		{
			get { return _returnReceivedValue; }	
			set { _returnReceivedValue = value; }
		}

		public bool IncludeChecksum
		{
			get { return _includeChecksum; }
			set { _includeChecksum = value; }
		}

		public void SetOperation(byte operation)
		{
			// Each flag is true only when its own bit is set; for example 0x23 turns on
			// AllowTransmit, CheckForReturn and ReportError and clears the other five.
			_allowTransmit = ((operation &allowTransmit) == allowTransmit);			
			_checkForReturn = ((operation & checkForReturn) == checkForReturn);
			_allowDuringPowerOff = ((operation & allowDuringPowerOff) == allowDuringPowerOff);
			_useReturnArray = ((operation & useReturnArray) == useReturnArray);		
			_useSpecialFeedback = ((operation & useSpecialFeedback) == useSpecialFeedback);
			_reportError = ((operation & reportError) == reportError);
			_returnReceivedValue = ((operation & returnReceivedValue) == returnReceivedValue);		
			_includeChecksum = ((operation &includeChecksum) == includeChecksum);	
		}
		
		public byte GetOperation()
		{
			// Addition acts like a bitwise OR here because each flag adds a distinct bit at most
			// once, so the total never exceeds 0xFF and cannot overflow the byte.
			byte operation = 0x00;
			if (_allowTransmit) operation += 0x01;
			if (_checkForReturn) operation += 0x02;
			if (_allowDuringPowerOff) operation += 0x04;
			if (_useReturnArray) operation += 0x08;
			if (_useSpecialFeedback) operation += 0x10;
			if (_reportError) operation += 0x20;
			if (_returnReceivedValue) operation += 0x40;
			if (_includeChecksum) operation += 0x80;
			return operation;
		}
	}
}
