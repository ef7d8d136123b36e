/*
 * Plain holder for a 16-bit command set id and a manufacturer name, with a default constructor
 * that sets zero and an empty string and a copy constructor that copies both values.
 */
using System;

namespace mineTix.Common
{
    public class tvCommandSet
    {
        #region Enumerators
        #endregion

        #region Fields and Variables
        private Int16 _commandSetID = 0;
        private string _manufacturerName = String.Empty;
        #endregion

        #region Constructors
        public tvCommandSet()
        {
            _commandSetID = 0;
            _manufacturerName = String.Empty;
        }

        public tvCommandSet(Int16 commandSetID, string manufacturerName)
        {
            _commandSetID = commandSetID;
            _manufacturerName = manufacturerName;
        }

        /// <summary>
        /// item must not be null; the id is copied by value and the name string reference is
        /// shared.
        /// </summary>
        public tvCommandSet(tvCommandSet item)
        {
            _commandSetID = item.CommandSetID;
            _manufacturerName = item.ManufacturerName;
        }
        #endregion

        #region Interface
        public short CommandSetID { get => _commandSetID; set => _commandSetID = value; }
        public string ManufacturerName { get => _manufacturerName; set => _manufacturerName = value; }  
        #endregion
    }
}
