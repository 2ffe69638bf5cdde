using DevExpress.XtraReports.UI;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_contract record.
    /// </summary>
    public class ContractRep : XtraReport
    {
        public ContractRep(int id)
        {
        }
    }
}
