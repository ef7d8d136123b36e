/*
 * Describes a dragged item and where the drag came from. The constructors fill different fields:
 * the string-typed one sets ObjectTypeString and NodeFromTree but leaves ObjectType and ObjectData
 * at their defaults, while the other two set ObjectType and ObjectData, and only the four-argument
 * form also sets NodeFromTree. Readers should check which fields the creating constructor actually
 * filled.
 */
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvDragDropData.
	/// </summary>
	public class tvDragDropData
	{
		#region Private Members
		private	string					_source;
		private string					_objectTypeString;
		private	tvObjectType			_objectType;
		private	tvObjectInterface		_objectData;
		private	object					_treeNode;
		#endregion

		#region Constructor(s)/Destructor
		public tvDragDropData(string source,
			string objectTypeString, object data)
		{
			_source				= source;
			_objectTypeString	= objectTypeString;
			// The untyped data argument is what NodeFromTree returns.
			_treeNode			= data;
		}
		public tvDragDropData(string source,
			tvObjectType type, tvObjectInterface objectData)
		{
			_source			= source;
			_objectType		= type;
			_objectData		= objectData;
		}
		public tvDragDropData(string source,tvObjectType type, 
							tvObjectInterface objectData, object treeNode)
		{
			_source			= source;
			_objectType		= type;
			_objectData		= objectData;
			_treeNode		= treeNode;
		}
		#endregion
		
		#region Public Properties
		public	string		Source
		{
			get
			{
				return _source;
			}
		}
		public tvObjectType ObjectType
		{
			get
			{
				return _objectType;
			}
		}
		public string ObjectTypeString
		{
			get
			{
				return _objectTypeString;
			}
		}
		public tvObjectInterface ObjectData
		{
			get
			{
				return _objectData;
			}
		}
		/// <summary>
		/// Typed as object, so callers cast it to the node type they expect.
		/// </summary>
		public object NodeFromTree
		{
			get
			{
				return _treeNode;
			}
		}
		#endregion
	}
}
