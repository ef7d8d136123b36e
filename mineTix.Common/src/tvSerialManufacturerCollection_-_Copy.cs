using System;
using System.Collections.Generic;
using System.Collections;

namespace mineTix.Common
{
    // this class is used to store the number and name of a serial device manufacturer
    public class tvSerialManufacturer
    {
        // Private memebers
        private int _serialManufacturerNumber;
        /// <summary>
        /// The name alone decides whether a maker counts as new in the collection.
        /// </summary>
        private string _serialManufacturerName;

        // Constructors
        public tvSerialManufacturer()
        {
            _serialManufacturerNumber = 0;
            _serialManufacturerName = String.Empty;
        } // tvSerialManufacturer()

        // Constructors
        public tvSerialManufacturer(int serialManufacturerNumber, String serialManufacturerName)
        {
            _serialManufacturerNumber = serialManufacturerNumber;
            _serialManufacturerName = serialManufacturerName;
        } // tvSerialManufacturer()

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="item"></param>
        public tvSerialManufacturer(tvSerialManufacturer item)
        {
            // Copies both fields, so the new item can change without touching the source.
            this._serialManufacturerNumber = item.SerialManufacturerNumber;
            this._serialManufacturerName = item.SerialManufacturerName;
        }

        // Public Methods
        // Properties
        public int SerialManufacturerNumber
        {
            get { return _serialManufacturerNumber; }
            set { _serialManufacturerNumber = value; }
        } // SerialManufacturerNumber

        public String SerialManufacturerName
        {
            get { return _serialManufacturerName; }
            set { _serialManufacturerName = value; }
        } // SerialManufacturerName

    }

    /// <summary>
    /// Collection to contain Serial Manufacturer items
    /// </summary>
    public class tvSerialManufacturerCollection : System.Collections.CollectionBase
    {
        // Constructor
        public tvSerialManufacturerCollection()
        {	// Nothing right now.
        }

        // Methods

        // Look-up Methods
        public tvSerialManufacturer this[int index]
        {
            get { return (tvSerialManufacturer)(this.List[index]); }
            set { this.List[index] = value; }
        }

        public int Add(tvSerialManufacturer item)
        {	// Wraps CollectionBase.List.Add
            return (this.List.Add(item));
        }
        public void Insert(int index, tvSerialManufacturer item)
        {	// Wraps CollectionBase.List.Insert
            this.List.Insert(index, item);
        }
        public void Remove(tvSerialManufacturer item)
        {	// Wraps CollectionBase.List.Remove
            this.List.Remove(item);
        }
        public int IndexOf(tvSerialManufacturer item)
        {	// Wraps CollectionBase.List.IndexOf
            return (List.IndexOf(item));
        }
        public bool Contains(tvSerialManufacturer item)
        {	// Wraps CollectionBase.List.Contains
            return (List.Contains(item));
        }
        /// <summary>
        /// True when no item already has the same name; the number is not compared. Names compare
        /// by exact, case-sensitive string equality.
        /// </summary>
        public bool IsNew(tvSerialManufacturer item)
        {
            for (int i = 0; i < List.Count; i++)
            {
                // A null name matches another null name, so a second null-named item counts as not
                // new.
                if (this[i].SerialManufacturerName == item.SerialManufacturerName)
                {
                    return false;
                } // if( SerialManufacturerName...
            } // for( i ...
            return true;
        } // IsNew()
    } //tvSerialManufacturerCollection : CollectionBase
}
