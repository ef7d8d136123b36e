using System.Data;

namespace mineTix.Common.DataService
{
    /// <summary>
    /// The usage report's data set: BuildReport fills dbo_TekMonitorEventSummary from the
    /// TekMonitorEventSummary procedure, whose result columns the fill adds to the table.
    /// </summary>
    public class dsTekMonitorUsage : DataSet
    {
        private TekMonitorEventSummaryDataTable _tableTekMonitorEventSummary;

        public dsTekMonitorUsage()
        {
            this.DataSetName = "dsTekMonitorUsage";
            _tableTekMonitorEventSummary = new TekMonitorEventSummaryDataTable();
            this.Tables.Add(_tableTekMonitorEventSummary);
        }

        public TekMonitorEventSummaryDataTable dbo_TekMonitorEventSummary
        {
            get { return _tableTekMonitorEventSummary; }
        }

        public class TekMonitorEventSummaryDataTable : DataTable
        {
            public TekMonitorEventSummaryDataTable() : base("dbo_TekMonitorEventSummary") { }

            public int Count
            {
                get { return this.Rows.Count; }
            }
        }
    }
}
