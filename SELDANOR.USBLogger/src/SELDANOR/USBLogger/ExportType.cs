/*
 * The report formats the four export buttons of the tool strip ask Ctrl_Report for.
 */
namespace SELDANOR.USBLogger
{
    public enum ExportType
    {
        Text,
        Excel,
        Doc,
        Pdf
    }
}
