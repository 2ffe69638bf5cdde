using DevExpress.XtraReports.UI;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_receipt_report record.
    /// </summary>
    public class ReceiptReportRep : XtraReport
    {
        public ReceiptReportRep(int id)
        {
        }
    }
}
