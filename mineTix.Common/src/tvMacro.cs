using System;
using System.IO;
using System.Linq;

namespace mineTix.Common
{
    /// <summary>
    /// Macro - A macro (abrivation for macroinstruction, from Greek μακρο- (makro-) large/long 
    /// which serve to encapsulate and abstract sequences of instructions, possibly using parameters.
    /// </summary>
    public class tvMacro
    {
        #region Member Variables
        /// <summary>
        /// Written by ToBytes_a, and the only version MacroGet will read. A record with any other
        /// leading byte yields null.
        /// </summary>
        private const byte VERSION = 1;
        private string _name;
        private tvMacroElementCollection _steps;
        private tvPortCollection _ports;
        private byte[] _streamBuffer;
        #endregion

        #region Constructors
        public tvMacro()
        {
            _name = string.Empty;
            _steps = new tvMacroElementCollection();
            _ports = new tvPortCollection();
            _streamBuffer = null;
        }

        public tvMacro( string name )
        {
            _name = name;
            _steps = new tvMacroElementCollection();
            _ports = new tvPortCollection();
            _streamBuffer = null;
        }

        public tvMacro( string name, tvMacroElement step )
        {
            _name = name;
            _steps = new tvMacroElementCollection();
            _steps.Add( step );
            _ports = new tvPortCollection();
            _streamBuffer = null;
        }

        public tvMacro( string name, tvMacroElementCollection scriptSteps )
        {
            _name = name;
            // The caller's collection is stored as is, not copied, so later changes through either
            // reference are seen by both.
            _steps = scriptSteps;
            _ports = new tvPortCollection();
            _streamBuffer = null;
        }

        //
        // Copy Constructor
        //
        public tvMacro( tvMacro macro )
        {
            // Ports are not copied; the copy starts with an empty port collection.
            _name = macro.MacroName;

            _steps = new tvMacroElementCollection();
            _ports = new tvPortCollection();

            foreach( IMacroElement eStep in macro.Steps )
            {
                switch( eStep.ElementType )
                {
                    case tvMacroElementType.ScriptCommand:
                        {
                            tvMacroElement m = new tvMacroElement( (tvMacroElement) eStep );
                            _steps.Add( new tvMacroElement( m ) );
                        }
                        break;
                    case tvMacroElementType.ScriptCommandOption:
                        {
                            tvMacroElement m = new tvMacroElement( (tvMacroElement) eStep );
                            _steps.Add( new tvMacroElement( m ) );
                        }
                        break;
                    case tvMacroElementType.ScriptCondition:
                        {
                            tvMacroElementCondition c = new tvMacroElementCondition( (tvMacroElementCondition) eStep );
                            _steps.Add( new tvMacroElementCondition( c ) );
                        }
                        break;
                    case tvMacroElementType.ScriptWait:
                        {
                            tvMacroElementWait w = new tvMacroElementWait( (tvMacroElementWait) eStep );
                            _steps.Add( new tvMacroElementWait( w ) );
                        }
                        break;
                    // Mail and end steps are left out of the copy. Any type not listed here
                    // throws.
                    case tvMacroElementType.ScriptMail:
                        break;
                    case tvMacroElementType.ScriptEnd:
                        break;
                    default:
                        throw new Exception( "Type Not Handled" );
                }
            }
            // Built from the source macro's own steps, not from the filtered list copied above.
            _streamBuffer = macro.ToBytes();
        }

        #endregion

        #region Properties
        public string  MacroName
        {
            get { return( _name ); }
            set { _name = value; }
        }

        // XmlSerializer can read neither steps (an interface list) nor ports (no parameterless
        // constructor), so a macro library XML file holds MacroName and StreamBuffer only.
        [System.Xml.Serialization.XmlIgnore]
        public tvMacroElementCollection  Steps
        {
            get { return( _steps ); }
            set { _steps = value; }
        }
 
        [System.Xml.Serialization.XmlIgnore]
        public tvPortCollection  Ports
        {
            get { return( _ports ); }
            set { _ports = value; }
        }
 
        public byte[]  StreamBuffer
        {
            get { return( _streamBuffer ); }
            set { _streamBuffer = value; }
        }
        #endregion
 
        #region PUBLIC
        public byte[]  ToBytes()
        {
            //
            // This will be persisted only in the .twfx file configuration for the unit.
            // Therefore, it should not have any type declarations in it. i.e. Do not encode
            // any special values in the macro syntax, since it would break backward compatibility.
            //
            IMacroElement    e;
            MemoryStream    memoryStream    = new MemoryStream();
            BinaryWriter    binaryWriter    = new BinaryWriter( memoryStream );

            //
            // Initial Length is interger bytes = 0
            //
            binaryWriter.Write( (byte)  0 );
            // Any exception from a step ends the loop silently. Steps already written stay, and
            // the terminator below is still appended.
            try
            {
                if( _steps != null )
                {
                    int    i;
                    for( i = 0; i < _steps.Count; i++ )
                    {
                        e = _steps[i];
                        // Null steps, and steps whose ToBytes returns null, add nothing to the
                        // record.
                        if( e != null )
                        {
                            byte[] buffer = e.ToBytes();
                            if( buffer != null )
                            {
                                binaryWriter.Write( buffer );
                            }
                        }
                    }
                }
            }
            catch
            {}
            // A char is written in the writer's default UTF-8, so 'E' takes one byte; a zero byte
            // follows it.
            binaryWriter.Write( (char)  'E' );
            binaryWriter.Write( (byte)  0 );

            // The first byte is patched below to the count of bytes after it. An empty macro gives
            // 0, 'E', 0: length 3, first byte 2. The cast keeps only the low eight bits, so counts
            // above 255 wrap; a 300-byte record stores 43.
            byte[] theBytes = memoryStream.ToArray();

            binaryWriter.Close();
            memoryStream.Close();

            //
            // Fix the first field as the length field = number of bytes used.
            //
            theBytes[0] = (byte)( theBytes.Length - 1 );

            return( theBytes );
        }

        //
        // Deprecated method of converting a macro to a byte stream
        // The macro record is variable length with type identifiers
        // per macro step element
        //
        public byte[] ToBytes_a()
        {
            // Layout: an Int16 marker, the version byte, the name as a length-prefixed string, a
            // second Int16 marker, the step count as Int16, then each step's own ToBytes_a output.
            // ToString and ToMacro depend on this order.
            MemoryStream    memoryStream    = new MemoryStream();
            BinaryWriter    binaryWriter    = new BinaryWriter( memoryStream );

            binaryWriter.Write( (short)0x5000 );
            binaryWriter.Write( (byte)  VERSION );
            binaryWriter.Write( (string)    _name );
            binaryWriter.Write( (short)  0x5090 );
            binaryWriter.Write( (short) _steps.Count );

            foreach( IMacroElement e in _steps )
            {
                switch( e.ElementType )
                {
                    case tvMacroElementType.ScriptCommand:
                    case tvMacroElementType.ScriptCommandOption:
                        binaryWriter.Write( ( (tvMacroElement) e ).ToBytes_a() );
                        break;
                    case tvMacroElementType.ScriptCondition:
                        binaryWriter.Write( ((tvMacroElementCondition) e).ToBytes_a() );
                        break;
                    case tvMacroElementType.ScriptWait:
                        binaryWriter.Write( ((tvMacroElementWait) e).ToBytes_a() );
                        break;
                    case tvMacroElementType.ScriptMail:
                        binaryWriter.Write( ((tvMacroElementMail) e).ToBytes_a() );
                        break;
                    case tvMacroElementType.ScriptEnd:
                        binaryWriter.Write( ((tvMacroElementEnd) e).ToBytes_a() );
                        break;
                }
            }

            byte[] theBytes = memoryStream.ToArray();

            binaryWriter.Close();
            memoryStream.Close();

            return( theBytes );
        }

        //
        // A macro record begins with its version; only version 1 is read.
        //
        public static tvMacro MacroGet( ref BinaryReader br )
        {
            tvMacro macro = null;

            // The version byte is consumed even when it does not match; the reader is then left
            // one byte in and null is returned.
            if( br.ReadByte() == VERSION )
            {
                macro = MacroGetFromBinaryReaderV1( ref br );
            }

            return( macro );
        }

        private static tvMacro MacroGetFromBinaryReaderV1( ref BinaryReader br )
        {
            tvMacro     tvMacro    = new tvMacro();

            tvMacro.MacroName = br.ReadString();
            // Skips the second Int16 marker that ToBytes_a writes after the name.
            br.ReadInt16();
            tvMacro.Steps = tvMacroElementCollection.MacroElementCollectionGet( ref br );

            return( tvMacro );
        }
		#endregion

        #region PRIVATE
        private int portIndex( int portNumber, tvPortCollection ports )
        {
            // Gives the index of the first port with that number, or ports.Count when none
            // matches, one past the last valid index.
            for( int i = 0; i < ports.Count; i++ )
            {
                if( ports[i].PortNumber == portNumber ) return( i );
            }

            return(  ports.Count );
        }
		#endregion

        #region STATIC METHODS provided for comparing macros
        #region COMPARATORS

        //================================================================//
        // COMPARATORS FOR CLASS
        //================================================================//

        public static bool operator ==( tvMacro a, tvMacro b )
        {
            // If both are null, or both are same instance, return true.
            if( System.Object.ReferenceEquals( a, b ) )
            {
                return true;
            }

            // If one is null, but not both, return false.
            if( ( (object) a == null) || ( (object) b == null ) )
            {
                return false;
            }

            // Ports take no part in the comparison; only the name and the steps decide it.
            if( a.MacroName != b.MacroName )
            {
                return false;
            }

            if( a.Steps.Count != b.Steps.Count )
            {
                return false;
            }

			//
			// These two byte arrays should have almost all of the information for
			// the macro included.  The mumber of bytes will only be the same if the
			// macros were the same and hence, the length used to break the comparison 
			// up into two levels of comparison.
			//
            byte[] aBytes = a.ToBytes();
            byte[] bBytes = b.ToBytes();

            if( aBytes.Length != bBytes.Length )
            {
                return false;
            }
			
            for( int i = 0; i < aBytes.Length; i++ )
            {
                if( aBytes[i] != bBytes[i] )
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator !=( tvMacro a, tvMacro b)
        {
            return !( a == b );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals( System.Object obj )
        {
            return base.Equals( (object) obj );
        }
        #endregion

        /// <summary>
        /// Object to string provided so that this may be encoded into
        /// an xml attribute without encoding issues etc.  It is xml 
        /// friendly.
        /// </summary>
        public override string ToString()
        {
            // Uses ToBytes_a rather than ToBytes because only that layout carries the name and
            // version that ToMacro reads back.
            byte[] theBytes = this.ToBytes_a();
            return ( Convert.ToBase64String( theBytes ) );
        }
        /// <summary>
        /// String to Object provided so that this may be decoded from an
        /// xml attribute without encoding issues etc.
        /// </summary>
        public static tvMacro ToMacro( string sMacro )
        {
            // Text that is not valid base64 throws FormatException here.
            byte[] theBytes = Convert.FromBase64String( sMacro );

            MemoryStream memoryStream = new MemoryStream( theBytes );
            BinaryReader binaryReader = new BinaryReader( memoryStream );

            // The two Read() calls step past the leading Int16 marker written by ToBytes_a, so
            // MacroGet starts at the version byte.
            binaryReader.Read();
            binaryReader.Read();

            return( MacroGet( ref binaryReader ) );
        }
        #endregion
    }
}
