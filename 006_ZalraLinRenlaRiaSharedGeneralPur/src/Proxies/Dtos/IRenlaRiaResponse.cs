/*
 * Response contract carrying one settable, nullable flag about invalid data.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos
{
    public interface IRenlaRiaResponse
    {
        /// <summary>
        /// Null leaves validity unstated, distinct from explicit true or false.
        /// </summary>
        bool? InvalidData { get; set; }
    }
}
