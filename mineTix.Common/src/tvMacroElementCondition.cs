/*
 * Models a conditional macro step: one test, or two joined by a boolean operator when
 * IsMultiCondition is set, choosing between a true list and a false list of nested macro elements.
 * ToBytes builds the compact 'K' command form by joining each nested element's ToBytes output
 * behind length bytes. ToBytes_a and MacroElementConditionGet write and read a tagged, versioned
 * form, recursing through tvMacroElementCollection so conditions can nest. The reader expects the
 * caller to have already consumed this element's Int16 class tag, which MacroElementCollectionGet
 * does before it dispatches here.
 */
using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Container for DeviceCommands that make up a Script.
    /// </summary>
    public class tvMacroElementCondition : IMacroElement
    {
        /// <summary>
        /// Format version written by ToBytes_a and the only one MacroElementConditionGet can parse.
        /// </summary>
        private const byte VERSION = 0x01;

        private tvMacroConditionTest _test1;
        /// <summary>
        /// When false, neither serializer writes _test2 or _booleanJoin, and the reader leaves them
        /// unset.
        /// </summary>
        private bool _isMultiCondition;
        private tvMacroConditionTest _test2;
        private tvMacroBooleanJoinType _booleanJoin;
        private tvMacroElementCollection _macroTrue;
        private tvMacroElementCollection _macroFalse;

        /// <summary>
        /// Tests start null, while both branches start as empty collections, so ToBytes_a and the
        /// copy constructor can enumerate them at once.
        /// </summary>
        public tvMacroElementCondition()
        {
            _isMultiCondition = false;
            _macroTrue = new tvMacroElementCollection();
            _macroFalse = new tvMacroElementCollection();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="condition"></param>
        public tvMacroElementCondition(tvMacroElementCondition condition)
        {
            // Test1 must be non-null here, because the test copy constructor reads its properties
            // and copies its Command through tvDeviceCommand's own copy constructor.
            _test1 = new tvMacroConditionTest(condition.Test1);
            _isMultiCondition = condition.IsMultiCondition;
            _booleanJoin = condition.BooleanJoin;
            // Test2 is copied only when present, so a single-test source keeps a null Test2
            // whatever IsMultiCondition says.
            if (condition.Test2 != null)
            {
                _test2 = new tvMacroConditionTest(condition.Test2);
            }

            // Each branch gets a new collection, so edits to the copy never reach the source's
            // lists.
            _macroTrue = new tvMacroElementCollection();
            // Plain, option, wait and nested condition elements are copied into the branches;
            // mail and end steps are dropped, as tvMacro's copy drops them.
            foreach (IMacroElement element in condition.MacroTrue)
            {
                switch (element.ElementType)
                {
                    case tvMacroElementType.ScriptCommand:
                    case tvMacroElementType.ScriptCommandOption:
                        {
                            // Plain and option steps are both tvMacroElement, so one cast and one
                            // copy constructor serve both cases.
                            tvMacroElement item = new tvMacroElement((tvMacroElement)element);
                            _macroTrue.Add(item);
                            break;
                        }
                    case tvMacroElementType.ScriptWait:
                        {
                            tvMacroElementWait item = new tvMacroElementWait((tvMacroElementWait)element);
                            _macroTrue.Add(item);
                            break;
                        }
                    case tvMacroElementType.ScriptCondition:
                        {
                            // Nested conditions recurse through this constructor, copying each
                            // level in turn.
                            tvMacroElementCondition item = new tvMacroElementCondition((tvMacroElementCondition)element);
                            _macroTrue.Add(item);
                            break;
                        }
                }
            }

            _macroFalse = new tvMacroElementCollection();
            // Same per-type rules as the true branch.
            foreach (IMacroElement element in condition.MacroFalse)
            {
                switch (element.ElementType)
                {
                    case tvMacroElementType.ScriptCommand:
                    case tvMacroElementType.ScriptCommandOption:
                        {
                            tvMacroElement item = new tvMacroElement((tvMacroElement)element);
                            _macroFalse.Add(item);
                            break;
                        }
                    case tvMacroElementType.ScriptWait:
                        {
                            tvMacroElementWait item = new tvMacroElementWait((tvMacroElementWait)element);
                            _macroFalse.Add(item);
                            break;
                        }
                    case tvMacroElementType.ScriptCondition:
                        {
                            tvMacroElementCondition item = new tvMacroElementCondition((tvMacroElementCondition)element);
                            _macroFalse.Add(item);
                            break;
                        }
                }
            }
        }

        public tvMacroElementType ElementType
        {
            // Fixed and without a setter, so the ElementType switches in the copy constructor
            // always route this class to the ScriptCondition case.
            get { return tvMacroElementType.ScriptCondition; }
        }

        public tvMacroConditionTest Test1
        {
            get { return _test1; }
            set { _test1 = value; }
        }

        public bool IsMultiCondition
        {
            get { return _isMultiCondition; }
            set { _isMultiCondition = value; }
        }

        public tvMacroBooleanJoinType BooleanJoin
        {
            get { return _booleanJoin; }
            set { _booleanJoin = value; }
        }

        public tvMacroConditionTest Test2
        {
            get { return _test2; }
            set { _test2 = value; }
        }

        public tvMacroElementCollection MacroTrue
        {
            get { return _macroTrue; }
            set { _macroTrue = value; }
        }

        public tvMacroElementCollection MacroFalse
        {
            get { return _macroFalse; }
            set { _macroFalse = value; }
        }

        /// <summary>
        /// Built from whatever is set: a missing Test1 leaves the start empty, and the join text is
        /// appended whenever BooleanJoin is not None, even without Test2. For example, tests
        /// showing 'TV / Power = 1' and 'TV / Input != 2' with ScriptBooleanOr give 'TV / Power = 1
        /// OR ', then a space, then the second test.
        /// </summary>
        public String MacroDisplay
        {
            get
            {
                String display = String.Empty;
                if (_test1 != null)
                {
                    display = _test1.TestConditionDisplay;
                }

                if (_booleanJoin != tvMacroBooleanJoinType.None)
                {
                    display += JoinString();
                }

                if (_test2 != null)
                {
                    display = display + " " + _test2.TestConditionDisplay;
                }
                return display;
            }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // 'K' opens the condition command; BinaryWriter encodes this ASCII char as a single
            // byte.
            bw.Write('K');
            // The compact test form is the command header, one length byte, the value bytes and a
            // condition byte, with no names.
            bw.Write(_test1.ToBytes());

            // A single-test condition fills the join slot with a zero byte. Otherwise the join
            // byte comes before the second test, the reverse of the order ToBytes_a uses.
            if (_isMultiCondition == false)
            {
                bw.Write(false);
            }
            else
            {
                bw.Write((byte)_booleanJoin);
                bw.Write(_test2.ToBytes());
            }

            // Both branches are built first because their lengths are written ahead of them. The
            // true length byte is the branch size plus 3, so a 10-byte branch writes 13; the byte
            // cast keeps only the low 8 bits, so a branch over 252 bytes wraps.
            byte[] tvscript = ScriptTrueBytes();
            byte[] fvscript = StriptFalseBytes();


            // Write Script for True.
            bw.Write((byte)(tvscript.Length + 3));
            bw.Write(tvscript);

            // 'E' separates the true branch from the false branch's length byte and data.
            bw.Write('E');
            // An empty false branch is marked by 255 instead of a length. Otherwise the byte is
            // the size plus 1, so a 4-byte branch writes 5.
            if (fvscript.Length == 0)
            {
                bw.Write((Byte)255);
            }
            else
            {
                bw.Write((Byte)(fvscript.Length + 1));
            }
            bw.Write(fvscript);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // The class tag and version come first, so MacroElementCollectionGet can dispatch on
            // the tag and MacroElementConditionGet can check the version.
            bw.Write((Int16)tvClassTypeShort.tvMacroElementCondition);
            bw.Write(VERSION);

            // Each test writes its own Int16 tag and version, which the reader skips and checks in
            // turn.
            bw.Write(_test1.ToBytes_a());

            // Written as a one-byte bool. The second test and the join byte follow only when it is
            // true, and the reader takes the same branch.
            bw.Write(_isMultiCondition);
            if (_isMultiCondition == true)
            {
                bw.Write(_test2.ToBytes_a());
                bw.Write((Byte)_booleanJoin);
            }

            // Each branch writes its own collection tag, an Int16 count and each element's
            // ToBytes_a, so nested conditions serialize depth-first.
            bw.Write(_macroTrue.ToBytes());
            bw.Write(_macroFalse.ToBytes());

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElementCondition from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElementCondition MacroElementConditionGet(ref BinaryReader br)
        {
            // Stays null for any version other than VERSION. In that case only the version byte is
            // consumed, and the rest of the element stays in the stream.
            tvMacroElementCondition element = null;

            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        element = tvMacroElementCondition.MacroElementGetFromBinaryReaderV1(ref br);
                        break;
                    }
            }
            return element;
        }

        /// <summary>
        /// Gets a tvMacroElementCondition from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private static tvMacroElementCondition MacroElementGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // Fields are read in exactly the order ToBytes_a writes them, so any change to either
            // method must be mirrored in the other.
            tvMacroElementCondition element = new tvMacroElementCondition();

            // This Int16 is Test1's own class tag, written by its ToBytes_a.
            br.ReadInt16();     // Advance past type

            // Read First Test
            element.Test1 = tvMacroConditionTest.MacroConditionTestGet(ref br);

            // Read Multi Condition flag
            element.IsMultiCondition = br.ReadBoolean();
            if (element.IsMultiCondition == true)
            {
                br.ReadInt16(); // Advance past type
                element.Test2 = tvMacroConditionTest.MacroConditionTestGet(ref br);
                element.BooleanJoin = (tvMacroBooleanJoinType)br.ReadByte();
            }

            // These reads skip each collection's class tag, because MacroElementCollectionGet
            // starts at the count.
            br.ReadInt16(); // Advance past type
            element.MacroTrue = tvMacroElementCollection.MacroElementCollectionGet(ref br);
            br.ReadInt16(); // Advance past type
            element.MacroFalse = tvMacroElementCollection.MacroElementCollectionGet(ref br);
            return element;
        }


        /// <summary>
        /// String to use for joining two tests.
        /// </summary>
        /// <returns></returns>
        private String JoinString()
        {
            // None, or any value not listed below, gives an empty string, so MacroDisplay adds
            // nothing for it.
            String join = String.Empty;
            switch (_booleanJoin)
            {
                case tvMacroBooleanJoinType.ScriptBooleanAnd:
                    {
                        join = " AND ";
                        break;
                    }
                case tvMacroBooleanJoinType.ScriptBooleanExclusiveOr:
                    {
                        join = " XOR ";
                        break;
                    }
                case tvMacroBooleanJoinType.ScriptBooleanNAnd:
                    {
                        join = " NAND ";
                        break;
                    }
                case tvMacroBooleanJoinType.ScriptBooleanNOr:
                    {
                        join = " NOR ";
                        break;
                    }
                case tvMacroBooleanJoinType.ScriptBooleanOr:
                    {
                        join = " OR ";
                        break;
                    }
            }

            return join;
        }

        /// <summary>
        /// Joins each step's compact ToBytes form in list order, with no separators or counts; a
        /// nested condition adds its whole 'K' block.
        /// </summary>
        private byte[] ScriptTrueBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (IMacroElement element in _macroTrue)
            {
                bw.Write(element.ToBytes());
            }

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        private byte[] StriptFalseBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // A null false branch yields an empty array, which ToBytes then marks with 255.
            if (_macroFalse != null)
            {
                foreach (IMacroElement element in _macroFalse)
                {
                    bw.Write(element.ToBytes());
                }
            }

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

    }
}
