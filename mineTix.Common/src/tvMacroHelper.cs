/*
 * Checks recorded macro steps against the current port setup and relabels them with names taken
 * from each port's commands. CheckPorts compares current port names with the table supplied
 * through OriginalPorts, which must be set first because it is indexed directly. Ports whose names
 * differ are marked in the static _changedPorts table, and the marks stay until ClearPortFlags.
 * RebuildMacroSteps returns a new step list of renamed copies, while TestMacroSteps performs
 * similar lookups to gather messages; both append text lines to the caller's errorList. TestMacros
 * runs CheckPorts and then TestMacroSteps once per macro.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.Common
{
	public class tvMacroHelper
	{
		/// <summary>
		/// Keyed by port number. A value is only ever set to true, so a port stays marked until
		/// ClearPortFlags empties the table.
		/// </summary>
		static Hashtable _changedPorts = new Hashtable();
		private static Hashtable _originalPorts;
		const int DEVICE_PORT = 2;

		public tvMacroHelper()
		{
			
		}

		public static Hashtable OriginalPorts {set {_originalPorts = value;}}

		public static void ClearPortFlags()
		{
			_changedPorts.Clear();
		}

		/// <summary>
		/// Sets all three names to "???" and replaces each one it can resolve; any name still "???"
		/// adds a "Condition Error" line. A test on port 127 is left untouched and reports nothing.
		/// </summary>
		private static void RebuildTestElement(tvPortCollection ports, ref tvMacroConditionTest conditionTest, ref ArrayList errorList)
		{
			if (conditionTest.Command.PortIndex == 127)
			{
				return;
			}
			int portIndex = ports.IndexOfPort(conditionTest.Command.PortIndex);
			// The Contains check keeps "Port Changed" to a single entry per errorList, however
			// many steps use changed ports.
			if (_changedPorts.ContainsKey(conditionTest.Command.PortIndex) && (bool)(_changedPorts[conditionTest.Command.PortIndex])&& (!errorList.Contains("\r\nPort Changed") ) )
				errorList.Add("\r\nPort Changed");
			conditionTest.DeviceName = "???";
			conditionTest.CommandName = "???";
			conditionTest.OptionName = "???";
			if (portIndex != -1)
			{
				{
					{
						string portName = ports[portIndex].PortName;
						if (portName != null && portName != "")
							conditionTest.DeviceName = portName;
						foreach (tvDeviceCommand deviceCommand in ports[portIndex].Commands)
						{
							if (deviceCommand.CommandType == conditionTest.Command.CommandType && deviceCommand.CommandIndex == conditionTest.Command.CommandIndex)
							{
								if (deviceCommand.Name != null && deviceCommand.Name != "")
									conditionTest.CommandName = deviceCommand.Name;
								// Value[0] selects an option when it is below the option count;
								// otherwise the option name comes from ValueString. With three
								// options and Value[0] of 5, OptionName becomes ValueString.
								// Either branch ends the search at the first matching command.
								if (conditionTest.Command.Value[0] < deviceCommand.Options.Count)
								{
									portName = deviceCommand.Options[conditionTest.Command.Value[0]].Name;
									if (portName != null && portName != "")
									{
										conditionTest.OptionName = portName;
										break;
									}
									break;
								}
								else // string command
								{
									conditionTest.OptionName = conditionTest.Command.ValueString;
									break;
								}
							}
						}
					}
				}
			}
			if (conditionTest.DeviceName == "???" || conditionTest.CommandName == "???" || conditionTest.OptionName == "???")
				errorList.Add("\r\nCondition Error: " + conditionTest.DeviceName + "/" + conditionTest.CommandName + "/" + conditionTest.OptionName);
		}

		/// <summary>
		/// Properties cannot be passed by ref, so each test is copied into a local, rebuilt and
		/// assigned back. Test2 is optional and is skipped when null.
		/// </summary>
		private static void RebuildConditionTest(tvPortCollection ports, ref tvMacroElementCondition condition, ref ArrayList errorList)
		{
			tvMacroConditionTest tmpTest1 = new tvMacroConditionTest(condition.Test1);
			RebuildTestElement(ports, ref tmpTest1, ref errorList);
			condition.Test1 = tmpTest1;

			if (condition.Test2 != null)
			{
				tvMacroConditionTest tmpTest2 = new tvMacroConditionTest(condition.Test2);
				RebuildTestElement(ports, ref tmpTest2, ref errorList);
				condition.Test2 = tmpTest2;
			}
		}

		/// <summary>
		/// RebuildMacroSteps adds exactly one entry per input step, so index 0 of the one-element
		/// result is the rebuilt form of step.
		/// </summary>
		public static IMacroElement RebuildMacroStep(tvPortCollection ports, IMacroElement step, ref ArrayList errorList)
		{
			tvMacroElementCollection tmp = new tvMacroElementCollection();
			tmp.Add(step);
			tmp = RebuildMacroSteps(ports, tmp, ref errorList);
			return tmp[0];
		}

		public static tvMacroElementCollection RebuildMacroSteps(tvPortCollection ports, tvMacroElementCollection steps, ref ArrayList errorList)
		{
			int portIndex = 0;
			int deviceIndex = 0;
			tvMacroElement tmp = null;
			tvMacroElement macroStep = null;
			int cmdOptionIndex = 0;
			tvMacroElementCollection newSteps = new tvMacroElementCollection();
			string err = string.Empty;

			foreach (IMacroElement step in steps)
			{
				// A condition step is rebuilt in place: its tests are relabelled and both branches
				// are replaced by recursively rebuilt lists. The same condition object is then
				// added to the result through the final else branch.
				if (step.ElementType == tvMacroElementType.ScriptCondition)
				{
					tvMacroElementCondition condition = (tvMacroElementCondition)step;
					RebuildConditionTest(ports, ref condition, ref errorList);
					condition.MacroTrue = RebuildMacroSteps(ports, condition.MacroTrue, ref errorList);
					condition.MacroFalse = RebuildMacroSteps(ports, condition.MacroFalse, ref errorList);
				}
				if (step.ElementType == tvMacroElementType.ScriptCommand || step.ElementType == tvMacroElementType.ScriptCommandOption)
				{
					macroStep = (tvMacroElement)step;
					tvPort port = null;
					portIndex = macroStep.PortIndex;
					deviceIndex = ports.IndexOfPort(macroStep.PortIndex);
					if (_changedPorts.ContainsKey(macroStep.PortIndex) && (bool)(_changedPorts[macroStep.PortIndex])&& (!errorList.Contains("\r\nPort Changed")))
						errorList.Add("\r\nPort Changed");

					if (portIndex == 0) //fix incorrect option names for custom macro set 3 Channel Switching
					{
						// On port 0, MacroData[3] values 40 to 69 map to options 0 to 29, and
						// values 100 to 119 map to options 30 to 49, of the last command on
						// ports[0]. For example, 45 gives option 5 and 105 gives option 35. The
						// step itself is renamed, not a copy.
						if (( (macroStep.MacroData[3] > 39) && (macroStep.MacroData[3] < 70) ) || ( (macroStep.MacroData[3] > 99) && (macroStep.MacroData[3] < 120) ))
						{
							int optionIndex = macroStep.MacroData[3] - 40;
							int customMacroIndex = ports[0].Commands.Count - 1;
							if (macroStep.MacroData[3] > 99)
								optionIndex = macroStep.MacroData[3] - 70;
							macroStep.CommandOptionName = ports[0].Commands[customMacroIndex].Options[optionIndex].Name;
						}
					}
					// Steps on ports 0 and 74, and port 0x7F steps whose MacroData[0] is 0x42, are
					// kept as they are with no lookup.
					if (portIndex == 0 || portIndex == 74)
					{
						newSteps.Add(step);
						continue;
					}
					else if (macroStep.PortIndex == 0x7F && macroStep.MacroData[0] == 0x42)
					{
						newSteps.Add(step);
						continue;
					}
					if (deviceIndex != -1) //port may have been deleted or moved
					{
						port = ports[deviceIndex];
						tmp = new tvMacroElement((tvMacroElement)step);
						tmp.PortName = port.PortName;
						tmp.CommandName = "???";
						tmp.CommandOptionName = "???";
						foreach (tvDeviceCommand deviceCommand in port.Commands)
						{
							// When MacroData[1] is 0x4A or 0x7F, the loop stops before any match,
							// so both names stay "???" and both not-found lines are added.
							if ((macroStep.MacroData[1] == 0x4A) || (macroStep.MacroData[1] == 0x7F)) //send hex, macro key
								break;
							// When MacroData[2] is 0x49, the command is matched on header bytes 2
							// and 3, and the option name is the 16-bit number MacroData[5]*256 +
							// MacroData[6]; bytes 0x01 and 0x2C give "300".
							if (deviceCommand.Header[2] == macroStep.MacroData[2] && macroStep.MacroData[2] == 0x49 && deviceCommand.Header[3] == macroStep.MacroData[3])
							{
								tmp.CommandName = deviceCommand.Name;
								int iNum = (macroStep.MacroData[5] * 256) + macroStep.MacroData[6];
								tmp.CommandOptionName = iNum.ToString();
								break;
							}
							else if (macroStep.MacroData[2] != 0x49 && macroStep.MacroData[0] != 0x45 && deviceCommand.CommandIndex == macroStep.CommandIndex)
							{
								// A command matches when header byte 2 equals MacroData[2], or
								// with any header when MacroData[2] is 0x4F. In either case, a
								// command whose header byte 2 is 0x54 is skipped and the search
								// moves on to the next command.
								if (deviceCommand.Header[2] == macroStep.MacroData[2] || (macroStep.MacroData[2] == 0x4F))
								{
									if ( (deviceCommand.Header[2] == macroStep.MacroData[2]) && ( (macroStep.MacroData[2] == 0x54) || (deviceCommand.Header[2] == 0x54) ) )
									{
										continue;
									}
									else if (deviceCommand.Header[2] == 0x54)
									{
										continue;
									}
									tmp.CommandName = deviceCommand.Name;
									cmdOptionIndex = macroStep.CommandOptionIndex;
									// When MacroData[0] is 0x53, the option index comes from
									// MacroData[6] instead of CommandOptionIndex.
									if (macroStep.MacroData[0] == 0x53)
										cmdOptionIndex = macroStep.MacroData[6];
									// An out-of-range option logs the step's stored names against
									// the driver's port name. The "???" check below then adds a
									// second, "not found" line for the same step.
									if (deviceCommand.Options.Count <= cmdOptionIndex)
									{
										err = "\r\nPort: " + macroStep.PortName + " Command: " + macroStep.CommandName + " Option: " + macroStep.CommandOptionName + " does not exist in driver: " + deviceCommand.PortName;
										tmp.CommandOptionName = "???";
										errorList.Add(err);
										break;
									}
									else
									{
										tmp.CommandOptionName = deviceCommand.Options[cmdOptionIndex].Name;
										break;
									}
								}
							}
						}
						if (tmp.CommandName == "???")
							errorList.Add("\r\nPort: " + tmp.PortName + " Command: " + macroStep.CommandName + " not found");
						if (tmp.CommandOptionName == "???")
							errorList.Add("\r\nPort: " + tmp.PortName + " Command: " + macroStep.CommandName + " Option: " + macroStep.CommandOptionName + " not found");
					}
				}
				// tmp is set only when the port was found and a relabelled copy was made.
				// Otherwise the original step is kept, with a "does not exist" line when the port
				// lookup failed.
				if (tmp != null)
				{
					newSteps.Add(tmp);
					tmp = null;
				}
				else
				{
					if (deviceIndex < 0 && macroStep != null)
					{
						err = "\r\nPort: " + macroStep.PortName + " does not exist";
						errorList.Add(err);
					}
					newSteps.Add(step);
				}
			}
			return newSteps;
		}

		/// <summary>
		/// Compares only the configuration at index 1 and the ports found by FindPort(3, false) and
		/// FindPort(4, false), the latter two only when found. A port whose name now differs from
		/// its entry in _originalPorts is marked, and no mark is ever removed here.
		/// </summary>
		public static void CheckPorts(tvDeviceSettings deviceSettings)
		{
			tvPortConfiguration pc;
			
			ArrayList errorList = new ArrayList();
			int ndx;

			pc = deviceSettings.PlatformConfiguration.PortConfigurations[1];
			{
				if (pc.PortName != (string)(_originalPorts[pc.PortNumber]))
					_changedPorts[pc.PortNumber] = true;
			}
			ndx = deviceSettings.PlatformConfiguration.FindPort(3, false);// MATRIX_1
			if (ndx >= 0)
			{
				pc = deviceSettings.PlatformConfiguration.PortConfigurations[ndx];
				{
					if (pc.PortName != (string)(_originalPorts[pc.PortNumber]))
						_changedPorts[pc.PortNumber] = true;
				}
			}
			ndx = deviceSettings.PlatformConfiguration.FindPort(4, false);// MATRIX_2
			if (ndx >= 0)
			{
				pc = deviceSettings.PlatformConfiguration.PortConfigurations[ndx];
				{
					if (pc.PortName != (string)(_originalPorts[pc.PortNumber]))
						_changedPorts[pc.PortNumber] = true;
				}
			}
		}

		public static ArrayList TestMacros(tvDeviceSettings deviceSettings, tvMacroCollection macros, ArrayList errorList, bool testMode)
		{
			ArrayList macroErrs = new ArrayList();
			ArrayList tmpErrs = new ArrayList();
			CheckPorts(deviceSettings);
			string msg;
			tvMacroCollection mc;

			if (macros == null)
				mc = deviceSettings.Macros;
			else
				mc = macros;
			// When macros is null, the macros of deviceSettings are tested. Macros named
			// "Undefined" are skipped, and tmpErrs is cleared so that each macro's message holds
			// only its own lines.
			foreach (tvMacro macro in mc)
			{
				if (macro.MacroName == "Undefined")
					continue;
				tmpErrs.Clear();
				TestMacroSteps(deviceSettings.PlatformConfiguration.Ports, macro.Steps, ref tmpErrs);
				if (tmpErrs.Count > 0)
				{
					msg = macro.MacroName;
					// "Port Changed" lines are kept only in testMode. The message is added only if
					// something was appended to the name: for a macro "M1" whose only line is
					// "Port Changed" outside testMode, msg stays "M1" and is dropped.
					foreach (string str in tmpErrs)
						if (testMode || str != "\r\nPort Changed")
							msg += ":" + str;
					if (msg.Length > macro.MacroName.Length)
						macroErrs.Add(msg);
				}
			}
			return macroErrs;
		}
			
		/// <summary>
		/// Returns errorList.Count, which includes any entries already present before the call.
		/// Condition branches are handled by RebuildMacroSteps, which replaces the branch lists and
		/// appends its own messages.
		/// </summary>
		public static int TestMacroSteps(tvPortCollection ports, tvMacroElementCollection steps, ref ArrayList errorList)
		{
			tvMacroElement tmp = null;
			foreach (IMacroElement step in steps)
			{
				if (step.ElementType == tvMacroElementType.ScriptCondition)
				{
					tvMacroElementCondition condition = (tvMacroElementCondition)step;
					RebuildConditionTest(ports, ref condition, ref errorList);
					condition.MacroTrue = RebuildMacroSteps(ports, condition.MacroTrue, ref errorList);
					condition.MacroFalse = RebuildMacroSteps(ports, condition.MacroFalse, ref errorList);
				}
				if (step.ElementType == tvMacroElementType.ScriptCommand || step.ElementType == tvMacroElementType.ScriptCommandOption)
				{
					tvMacroElement macroStep = (tvMacroElement)step;
					tvPort port = null;

					// Found ports numbered below 2 get no lookup and no message, while a port that
					// is not found always adds "does not exist".
					if (macroStep.PortIndex != 0x7F) //macro key
					{
						int portIndex = ports.IndexOfPort(macroStep.PortIndex);
						if (_changedPorts.ContainsKey(macroStep.PortIndex) && (bool)(_changedPorts[macroStep.PortIndex])&& (!errorList.Contains("\r\nPort Changed")) )
							errorList.Add("\r\nPort Changed");

						if (portIndex != -1 && macroStep.PortIndex >= 2) //port may have been deleted or moved
						{
							port = ports[portIndex];
							tmp = new tvMacroElement((tvMacroElement)step);
							tmp.PortName = port.PortName;
							tmp.CommandName = "???";
							tmp.CommandOptionName = "???";
							foreach (tvDeviceCommand deviceCommand in port.Commands)
							{
								if (deviceCommand.Header[2] == macroStep.MacroData[2] && macroStep.MacroData[2] == 0x49 && deviceCommand.Header[3] == macroStep.MacroData[3])
								{
									tmp.CommandName = deviceCommand.Name;
									int iNum = (macroStep.MacroData[5] * 256) + macroStep.MacroData[6];
									tmp.CommandOptionName = iNum.ToString();
									break;
								}
								else if (macroStep.MacroData[2] != 0x49 && deviceCommand.CommandIndex == macroStep.CommandIndex)
								{
									tmp.CommandName = deviceCommand.Name;
									// An out-of-range option index leaves the option name as
									// "???", which adds the "does not exist" option line below.
									if (deviceCommand.Options.Count <= macroStep.CommandOptionIndex)
									{
										break;
									}
									else
									{
										tmp.CommandOptionName = deviceCommand.Options[macroStep.CommandOptionIndex].Name;
										break;
									}
								}
							}
							if (tmp.CommandName == "???")
								errorList.Add("\r\nPort: " + tmp.PortName + " Command: " + macroStep.CommandName + " does not exist");
							if (tmp.CommandOptionName == "???")
								errorList.Add("\r\nPort: " + tmp.PortName + " Command: " + macroStep.CommandName + " Option: " + macroStep.CommandOptionName + " does not exist");
						}
						if (portIndex == -1)
							errorList.Add("\r\nPort: " + macroStep.PortName + " does not exist");
					}
				}
			}
			return errorList.Count;
		}
	}
}
