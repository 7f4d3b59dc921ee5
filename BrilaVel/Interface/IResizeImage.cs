using System.Threading.Tasks;

namespace BrilaVel.Interface
{
    /// <summary>
    /// Shrinks a picture to fit within the given size before upload; the platform head implements it.
    /// </summary>
    public interface IResizeImage
    {
        Task<byte[]> ResizeImage(byte[] imageData, float width, float height);
    }
}
