using DevExpress.XtraReports.UI;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_quote record.
    /// </summary>
    public class QuoteRep : XtraReport
    {
        public QuoteRep(int id)
        {
        }
    }
}
