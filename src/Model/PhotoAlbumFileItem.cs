/*
 * An empty model class whose only member is a parameterless constructor.
 */
namespace AllaZa.Model
{
    public class PhotoAlbumFileItem
    {
        public PhotoAlbumFileItem()
        {
        }
    }
}
