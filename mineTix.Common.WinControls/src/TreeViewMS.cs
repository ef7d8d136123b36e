using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// TreeView that keeps the selected nodes in SelectedNodes, which the project tree hands to a
    /// drag as the nodes being moved. Selection is single: the list holds the selected node.
    /// </summary>
    public class TreeViewMS : System.Windows.Forms.TreeView
    {
        #region Private Members

        private ArrayList _selectedNodes = new ArrayList();

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Never null; setting null gives an empty list. A drag keeps the list it was given, so a
        /// new selection replaces the list rather than changing it.
        /// </summary>
        public ArrayList SelectedNodes
        {
            get { return _selectedNodes; }
            set { _selectedNodes = (value == null) ? new ArrayList() : value; }
        }

        #endregion Public Properties

        #region Overrides

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            ArrayList nodes = new ArrayList();
            if (e.Node != null)
                nodes.Add(e.Node);
            _selectedNodes = nodes;

            base.OnAfterSelect(e);
        }

        #endregion Overrides
    }
}
