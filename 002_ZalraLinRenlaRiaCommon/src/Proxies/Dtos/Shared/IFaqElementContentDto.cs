namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    /// <summary>
    /// The content of a FAQ element, read by <see cref="FaqElementDto.GetContent{T}"/>.
    /// </summary>
    public interface IFaqElementContentDto
    {
    }
}
