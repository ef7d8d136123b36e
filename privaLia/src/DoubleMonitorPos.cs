/*
 * Declares a callback type that takes one IMonitor and returns nothing.
 */
namespace privaLia
{
    public delegate void MonitorMove(mineTix.Common.IMonitor monitor);
}
