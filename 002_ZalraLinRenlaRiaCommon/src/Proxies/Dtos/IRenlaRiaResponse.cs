/*
 * Defines a contract for responses that carry a nullable data-validity flag.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos
{
    public interface IRenlaRiaResponse
    {
        /// <summary>
        /// Being nullable, the flag can be left unset rather than true or false.
        /// </summary>
        bool? InvalidData { get; set; }
    }
}
