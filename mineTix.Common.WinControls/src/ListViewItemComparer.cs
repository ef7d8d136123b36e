/*
 * Orders ListView rows by one column for sorting. Column 0 compares the items' ToString text,
 * while other columns first try the sub-item texts as dates and fall back to text comparison. A
 * descending sort order negates the result.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    internal class ListViewItemComparer : IComparer
    {
        private int _column;
        private SortOrder _sortDir;
        
        public ListViewItemComparer()
        {
            _column = 0;
            _sortDir = SortOrder.Ascending;
        }
        public ListViewItemComparer(int column, SortOrder sortDir)
        {
            _column = column;
            _sortDir = sortDir;
        }
        public int Compare(object x, object y)
        {
            
            int returnVal = -1;
            if (_column == 0)
                returnVal = String.Compare(x.ToString(), y.ToString());
            else
            {
                // Either Parse call throws when its text is not a date, and the indexer throws
                // when a row lacks this column, so both cases land in the catch.
                try
                {
                    var dt1 = DateTime.Parse(((ListViewItem)x).SubItems[_column].Text);
                    var dt2 = DateTime.Parse(((ListViewItem)y).SubItems[_column].Text);
                    returnVal = DateTime.Compare(dt1, dt2);
                }
                catch
                {
                    // If either row has fewer sub-items than the column index, the result is -1
                    // and x is placed before y.
                    if (_column < ((ListViewItem)x).SubItems.Count &&
                        _column < ((ListViewItem)y).SubItems.Count)
                        returnVal = String.Compare(((ListViewItem)x).SubItems[_column].Text,
                            ((ListViewItem)y).SubItems[_column].Text);
                    else
                        returnVal = -1;
                }
            }
            
            // Negating reverses the order, so for example 1 becomes -1.
            if (_sortDir == SortOrder.Descending)
                returnVal *= -1;
            return returnVal;
        }
    }
}
