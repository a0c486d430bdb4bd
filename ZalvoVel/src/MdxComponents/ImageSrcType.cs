/*
 * Declares four image source kinds; none is zero, the enum's default value.
 */
namespace MdxComponents
{
    enum ImageSrcType
    {
        none,
        local,
        url,
        dataImage
    }
}
