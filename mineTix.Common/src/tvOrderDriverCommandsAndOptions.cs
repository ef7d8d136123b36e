/*
 * Renumbers driver commands and their options so that the stored indexes follow list order. The
 * serial routines walk the command list once per command type, in the order byte, integer, string,
 * status bitwise, status mutex, and give the commands of each type their own count starting at 0.
 * The output routines number only byte commands and start at 5. The entry points that pass true
 * also renumber the options of each numbered command from 0, and the single-command methods
 * renumber the options of one command.
 */
using mineTix.Common.Driver;

namespace mineTix.Common
{
	public class tvOrderDriverCommandsAndOptions
	{
		public tvOrderDriverCommandsAndOptions()
		{
		}

		public static void SequenceSerialCommandsAndOptions(ref IDeviceDriver deviceSerial)
		{
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandByte, true);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandInteger, true);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandString, true);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandStatusBitwise, true);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandStatusMutex, true);
		}

		public static void SequenceOutputCommandsAndOptions(ref IDeviceDriver deviceOutput)
		{
			OrderWithinOutputCommandType(ref deviceOutput, tvDeviceCommandType.tvDeviceCommandByte, true);
		}

		public static void SequenceSerialCommands(ref IDeviceDriver deviceSerial)
		{
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandByte, false);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandInteger, false);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandString, false);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandStatusBitwise, false);
			OrderWithinCommandType(ref deviceSerial, tvDeviceCommandType.tvDeviceCommandStatusMutex, false);
		}

		public static void SequenceOutputCommands(ref IDeviceDriver deviceOutput)
		{
			OrderWithinOutputCommandType(ref deviceOutput, tvDeviceCommandType.tvDeviceCommandByte, false);
		}

		/// <summary>
		/// Every command in the list is cast to tvDeviceCommandSerial, so any other command type
		/// throws InvalidCastException. For commands [byte A, string B, byte C], the byte pass
		/// gives A 0 and C 1, and the string pass gives B 0.
		/// </summary>
		private static void OrderWithinCommandType(ref IDeviceDriver deviceSerial, tvDeviceCommandType commandType, bool orderWithinOptions)
		{
			int cmdIndex = 0;
			for (int i = 0; i < deviceSerial.Commands.Count; i++)
			{
				tvDeviceCommandSerial cmd = (tvDeviceCommandSerial)deviceSerial.Commands[i];
				if (cmd.CommandType == commandType) 
				{
					cmd.CommandIndex = cmdIndex++;
					if (orderWithinOptions)
					{
						for (int j = 0; j < cmd.Options.Count; j++)
						{
							tvDeviceCommandSerialOption opt = (tvDeviceCommandSerialOption)cmd.Options[j];
							opt.CommandOptionIndex = j;
							cmd.Options[j] = opt;
						}
					}
					deviceSerial.Commands[i] = cmd;
				}
			}
		}
		private static void OrderWithinOutputCommandType(ref IDeviceDriver deviceOutput, tvDeviceCommandType commandType, bool orderWithinOptions)
		{
			int cmdIndex = 0;
			for (int i = 0; i < deviceOutput.Commands.Count; i++)
			{
				tvDeviceCommandOutput cmd = (tvDeviceCommandOutput)deviceOutput.Commands[i];
				if (cmd.CommandType == commandType) 
				{
					// Post-increment adds 5 to the old count, so byte commands become 5, 6, 7 in
					// list order.
					cmd.CommandIndex = cmdIndex++ + 5;
					if (orderWithinOptions)
					{
						for (int j = 0; j < cmd.Options.Count; j++)
						{
							tvDeviceCommandOptionOutput opt = (tvDeviceCommandOptionOutput)cmd.Options[j];
							opt.CommandOptionIndex = j;
							cmd.Options[j] = opt;
						}
					}
					deviceOutput.Commands[i] = cmd;
				}
			}
		}

		/// <summary>
		/// Options get CommandOptionIndex 0 to Count-1 in list order; an empty option list changes
		/// nothing.
		/// </summary>
		public static void SequenceSerialCommandOptions(ref tvDeviceCommandSerial deviceCommand)
		{
			for (int i = 0; i < deviceCommand.Options.Count; i++)
			{
				tvDeviceCommandSerialOption opt = (tvDeviceCommandSerialOption)deviceCommand.Options[i];
				opt.CommandOptionIndex = i;
				deviceCommand.Options[i] = opt;
			}
		}

		public static void SequenceOutputCommandOptions(ref tvDeviceCommandOutput deviceCommand)
		{
			for (int i = 0; i < deviceCommand.Options.Count; i++)
			{
				tvDeviceCommandOptionOutput opt = (tvDeviceCommandOptionOutput)deviceCommand.Options[i];
				opt.CommandOptionIndex = i;
				deviceCommand.Options[i] = opt;
			}
		}
	}
}
