using DevExpress.XtraReports.UI;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_maintenance_contract record.
    /// </summary>
    public class ElevMaintenanceContractRep : XtraReport
    {
        public ElevMaintenanceContractRep(int id)
        {
        }
    }
}
