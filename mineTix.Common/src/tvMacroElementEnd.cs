using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Container  that defines the end of a script
    /// </summary>
    public class tvMacroElementEnd : IMacroElement
    {
        private const byte VERSION = 0x01;

        public tvMacroElementEnd()
        {
        }

        public tvMacroElementType ElementType
        {
            get { return tvMacroElementType.ScriptEnd; }
        }

        /// <summary>
        /// String for display on form and on reports.
        /// </summary>
        public String MacroDisplay
        {
            get { return "End"; }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // The device end marker is 'E' followed by a zero byte.
            return new byte[] { (byte)'E', (byte)0 };
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // The file form is only the tag and version, with no body.
            bw.Write((Int16)tvClassTypeShort.tvMacroElementEnd);
            bw.Write(VERSION);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElementEnd from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElementEnd MacroElementEndGet(ref BinaryReader br)
        {
            tvMacroElementEnd element = new tvMacroElementEnd();

            // The version is read but there is nothing further to load for any version.
            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        break;
                    }
            }
            return element;
        }
    }
}
