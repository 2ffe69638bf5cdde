// Stand-in for the Nop platform's picture service, over the picture table (Nop.Services).
using Nop.Core.Domain.Media;
using Nop.Data;
using Nop.Services.Seo;

namespace Nop.Services.Media;

public partial class PictureService : IPictureService
{
    private readonly IRepository<Picture> _pictureRepository;

    public PictureService(IRepository<Picture> pictureRepository)
    {
        _pictureRepository = pictureRepository;
    }

    public virtual async Task<Picture> GetPictureByIdAsync(int pictureId)
    {
        return pictureId > 0 ? await _pictureRepository.GetByIdAsync(pictureId) : null;
    }

    public virtual async Task DeletePictureAsync(Picture picture)
    {
        ArgumentNullException.ThrowIfNull(picture);
        // This stub deletes only the picture row; the Nop platform also removes its thumbnails
        // and, where pictures are stored on disk, its file.
        await _pictureRepository.DeleteAsync(picture);
    }

    public virtual Task<string> GetPictureSeNameAsync(string name)
    {
        return Task.FromResult(SeName.FromText(name));
    }

    public virtual async Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename)
    {
        var picture = await GetPictureByIdAsync(pictureId)
            ?? throw new ArgumentException("No picture found with the specified id", nameof(pictureId));

        if (seoFilename != picture.SeoFilename)
        {
            picture.SeoFilename = seoFilename;
            await _pictureRepository.UpdateAsync(picture);
        }

        return picture;
    }
}
