/*
 * Model contract that starts a chat asynchronously and returns the LoginPreferences Response.
 */
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.LoginPreferences;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP
{
    public interface ILoginPreferencesModel
    {
        Task<Response> ChatStart();
    }
}
