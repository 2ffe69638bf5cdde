// Stand-in for DevExpress Drawing's DXDrawingEngine: records that Skia was asked for.
namespace DevExpress.Drawing.Internal
{
    public static class DXDrawingEngine
    {
        /// <summary>True once <see cref="ForceSkia"/> was called; the stand-in draws with PDFsharp either way.</summary>
        public static bool IsSkiaForced { get; private set; }

        public static void ForceSkia()
        {
            IsSkiaForced = true;
        }
    }
}
