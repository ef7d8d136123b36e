/*
 * Represents a macro step that names a mail message by a one-byte number. ToBytes gives the
 * compact two-byte form, the letter 'M' followed by the number, so message 7 becomes 'M', 7.
 * ToBytes_a writes the Int16 class tag, the version byte and the number. MacroElementMailGet reads
 * from the version byte on, since the collection reader has already consumed the tag.
 */
using System;
using System.IO;

namespace mineTix.Common
{
    public class tvMacroElementMail : IMacroElement
    {
        /// <summary>
        /// Only this version is parsed. Any other leaves the number at 0 and reads no further
        /// bytes.
        /// </summary>
        private const byte VERSION = 0x01;

        /// <summary>
        /// A single byte, so message numbers run from 0 to 255 in both serialized forms.
        /// </summary>
        private Byte _mailMessage;

        public tvMacroElementMail()
        {
        }

        public tvMacroElementMail(Byte mailMessage)
        {
            _mailMessage = mailMessage;
        }

        public tvMacroElementMail(tvMacroElementMail elementMail)
        {
            _mailMessage = elementMail.MailMessageNumber;
        }

        public Byte MailMessageNumber
        {
            get { return _mailMessage; }
            set { _mailMessage = value; }
        }

        public tvMacroElementType ElementType
        {
            get { return tvMacroElementType.ScriptMail; }
        }

        /// <summary>
        /// String for display on form and on reports.
        /// </summary>
        public String MacroDisplay
        {
            // For example, number 3 displays as "Mail Message 3".
            get { return "Mail Message " + _mailMessage.ToString(); }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            return new byte[] { (byte)'M', _mailMessage };
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)tvClassTypeShort.tvMacroElementMail);
            bw.Write(VERSION);

            bw.Write(_mailMessage);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElementMail from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElementMail MacroElementMailGet(ref BinaryReader br)
        {
            tvMacroElementMail element = new tvMacroElementMail();

            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        element.MailMessageNumber = br.ReadByte();
                        break;
                    }
            }

            return element;
        }
    }
}
