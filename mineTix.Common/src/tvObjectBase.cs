/*
 * Common base for the tv objects: each carries an integer Id, an error collection created empty in
 * the constructor, and an abstract objectType that each subclass must report.
 */
#region using


#endregion //using

namespace mineTix.Common
{
    public abstract class tvObjectBase
    {
        #region constructors

        public tvObjectBase()
        {
            _errors = new tvErrorCollection();
        }

        #endregion //constructors

        #region properties

        public int Id
        {
            get { return _id; } 
            set { _id = value; } 
        }

        public tvErrorCollection Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public abstract tvObjectType objectType { get;}

        #endregion //properties

        #region members

        protected int _id;
		/// <summary>
		/// Set by subclasses; the objectType property is separate and need not read this field.
		/// </summary>
		protected tvObjectType _objectType;

        protected tvErrorCollection _errors;

        #endregion //members
    }
}
