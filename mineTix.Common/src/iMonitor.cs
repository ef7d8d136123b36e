/*
 * Contract for a monitor: its type, name, serial number, IP address, two ports, pass code and
 * column collection, its error and display state, and three column methods that each return bool.
 */
namespace mineTix.Common
{
    public interface IMonitor
    {
        tvMonitorType MonitorType { get; }
        string Name { get; set; }
        string SerialNumber { get; set; }
        string IPAddress { get; set; }
        int PortPatrol { get; set; }
        int PortControl { get; set; }
        int PassCode { get; set; }
        tvMonitorColumnCollection MonitorColumns { get; set; }
        bool HasError { get; }
        string MonitorNameDisplay { get; }
        bool MonitorColumnMap(tvMonitorColumn columnToMap, string mapTo);
        bool MonitorColumnMapClear(string mappedTo);
        bool MonitorColumnSet(tvMonitorColumnCollection columns);
    }
}
