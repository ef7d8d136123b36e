using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace mineTix.Common
{
    /// <summary>
    /// Class representing a script library.
    /// </summary>
    public class tvMacroLibrary
    {
        string _scriptLibraryName;
        string _scriptLibraryFilePathName;
        string _deviceDriver;
        tvMacroCollection _scriptCollection;

        public tvMacroLibrary()
        {
            _scriptLibraryName = String.Empty;
            _scriptLibraryFilePathName = String.Empty;
            _deviceDriver = String.Empty;
            _scriptCollection = null;
        }

        public tvMacroLibrary(string scriptlibraryname)
        {
            _scriptLibraryName = scriptlibraryname;
            _scriptLibraryFilePathName = String.Empty;
            _deviceDriver = String.Empty;
            _scriptCollection = null;
        }

        public tvMacroLibrary(string scriptlibraryname, tvMacroCollection scriptcollection)
        {
            _scriptLibraryName = scriptlibraryname;
            _scriptLibraryFilePathName = String.Empty;
            _deviceDriver = String.Empty;
            _scriptCollection = scriptcollection;
        }

        public tvMacroLibrary(tvMacroLibrary item)
        {
            _scriptLibraryName = item.ScriptLibraryName;
            _scriptLibraryFilePathName = item.ScriptLibraryFilePathName;
            _deviceDriver = item.DeviceDriver;
            // The macro collection is shared by reference, not copied.
            _scriptCollection = item.ScriptCollection;
        }

        /// <summary>
        /// Sets and gets the name of the script library.
        /// </summary>
        public String ScriptLibraryName
        {
            get { return _scriptLibraryName; }
            set { _scriptLibraryName = value; }
        }

        /// <summary>
        /// Sets and gets the name of the script library file path.
        /// </summary>
        public String ScriptLibraryFilePathName
        {
            get { return _scriptLibraryFilePathName; }
            set { _scriptLibraryFilePathName = value; }
        }

        /// <summary>
        /// Sets and gets the name of the device driver.
        /// </summary>
        public String DeviceDriver
        {
            get { return _deviceDriver; }
            set { _deviceDriver = value; }
        }

        /// <summary>
        /// Sets and gets the collection of scripts contained in the library.
        /// </summary>
        public tvMacroCollection ScriptCollection
        {
            get { return _scriptCollection; }
            set { _scriptCollection = value; }
        }

        /// <summary>
        /// Public method for opening script library.
        /// </summary>
        /// <param name="filename"></param>
        public tvMacroLibrary OpenScriptLibraryXML(string filename)
        {
            // DTD processing is prohibited and the resolver cleared, so external entities are not
            // fetched while reading the file.
            XmlSerializer s = new XmlSerializer(typeof(tvMacroLibrary));
            FileStream ns = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlTextReader r = new XmlTextReader(ns);
            r.DtdProcessing = DtdProcessing.Prohibit;
            r.XmlResolver = null;
            tvMacroLibrary tempScriptLibrary = new tvMacroLibrary();
            // The stream is closed only when deserialization succeeds; an exception leaves it
            // open. The result is a new object, and this instance is unchanged.
            tempScriptLibrary = (tvMacroLibrary)s.Deserialize(r);
            ns.Close();
            // The path is set after loading, so a value held in the XML is replaced by the opened
            // file's path.
            tempScriptLibrary.ScriptLibraryFilePathName = filename;
            return tempScriptLibrary;
        }
    }
}
