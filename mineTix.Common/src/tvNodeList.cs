/*
 * Wraps a list of tree nodes as a tvObjectBase so it can be handled as a tvObjectInterface object
 * that reports tvNodeList as its type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace mineTix.Common
{
    public class tvNodeList : tvObjectBase, tvObjectInterface
    {
        private List<TreeNode> _list;

        /// <summary>
        /// List stays null until it is set.
        /// </summary>
        public tvNodeList()
        {
            _objectType = tvObjectType.tvNodeList;
        }
        public tvNodeList(List<TreeNode> list)
        {
            _objectType = tvObjectType.tvNodeList;
            // The caller's list itself is kept, so later changes to it show through this object.
            _list = list;
        }

        public override tvObjectType objectType
        {
            get { return tvObjectType.tvNodeList; }
        }

        public List<TreeNode> List
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
