/*
 * Groups a macro's name, file path and list of steps with the tvDeviceCommandCollection of
 * commands used to build it. The constructors that take a tvMacro or another instance copy each
 * step through the tvMacroElement copy constructor. Command collections passed in are kept by
 * reference, not copied. The class does no serialization itself; it only holds the data together.
 */
namespace mineTix.Common
{
    public class tvMacroWithDeviceCommands
    {
        private string _pathFileName;
        private string _name;
        private tvMacroElementCollection _steps;
        private tvDeviceCommandCollection _commands = new tvDeviceCommandCollection();

        public tvMacroWithDeviceCommands()
        {
            _pathFileName = string.Empty;
            _name = string.Empty;
            _steps = new tvMacroElementCollection();
            _commands = new tvDeviceCommandCollection();
        }

        public tvMacroWithDeviceCommands(string name)
        {
            _pathFileName = string.Empty;
            _name = name;
            _steps = new tvMacroElementCollection();
            _commands = new tvDeviceCommandCollection();
        }

        public tvMacroWithDeviceCommands(string name, tvMacroElementCollection steps)
        {
            _pathFileName = string.Empty;
            _name = name;
            _steps = steps;
            _commands = new tvDeviceCommandCollection();
        }

        /// <summary>
        /// The path stays null here, unlike the name-based constructors, which set it to an empty
        /// string.
        /// </summary>
        public tvMacroWithDeviceCommands(tvMacro macro)
        {
            _name = macro.MacroName;
            _steps = new tvMacroElementCollection();
            // The foreach casts every step to tvMacroElement, so a macro holding a wait,
            // condition, mail or end step throws InvalidCastException.
            foreach (tvMacroElement element in macro.Steps)
            {
                // The copy constructor also fills a blank option name from bytes 5 and 6 of the
                // step data, with byte 5 as the high byte, when the data is longer than 6 bytes.
                _steps.Add(new tvMacroElement(element));
            }

            _commands = new tvDeviceCommandCollection();
        }

        public tvMacroWithDeviceCommands(tvMacro macro, tvDeviceCommandCollection commands)
        {
            _name = macro.MacroName;
            _steps = new tvMacroElementCollection();
            foreach (tvMacroElement element in macro.Steps)
            {
                _steps.Add(new tvMacroElement(element));
            }

            // The caller's command collection is shared, not copied, so a change made through
            // either reference shows in both.
            _commands = commands;
        }

        public tvMacroWithDeviceCommands(tvMacroWithDeviceCommands macro)
        {
            _pathFileName = macro.PathFileName;
            _name = macro.MacroName;

            _steps = new tvMacroElementCollection();
            foreach (tvMacroElement element in macro.ScriptSteps)
            {
                _steps.Add(new tvMacroElement(element));
            }
            // Steps are deep-copied, but the command collection is shared with the source
            // instance.
            _commands = macro.DeviceCommandCollection;
        }

        /// <summary>
        /// Gets and sets the name of the macro.
        /// </summary>
        public string MacroName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Setd and gets the path and filename of the macro.
        /// </summary>
        public string PathFileName
        {
            get { return _pathFileName; }
            set { _pathFileName = value; }
        }

        /// <summary>
        /// Sets and gets the steps of the macro.
        /// </summary>
        public tvMacroElementCollection ScriptSteps
        {
            get { return _steps; }
            set { _steps = value; }
        }

        /// <summary>
        /// Sets and gets the cmmand bytes using in creating this macro.
        /// </summary>
        public tvDeviceCommandCollection DeviceCommandCollection
        {
            get { return _commands; }
            set { _commands = value; }
        }
    }
}
