// Stand-in for the Nop platform's picture service interface (Nop.Services).
using Nop.Core.Domain.Media;

namespace Nop.Services.Media;

public partial interface IPictureService
{
    Task<Picture> GetPictureByIdAsync(int pictureId);

    Task DeletePictureAsync(Picture picture);

    /// <summary>The search-engine-friendly file name made from a name.</summary>
    Task<string> GetPictureSeNameAsync(string name);

    Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename);
}
