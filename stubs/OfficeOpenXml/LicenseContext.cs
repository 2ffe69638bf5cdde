// Stand-in for EPPlus 5's LicenseContext enum.
namespace OfficeOpenXml
{
    public enum LicenseContext
    {
        NonCommercial,
        Commercial
    }
}
