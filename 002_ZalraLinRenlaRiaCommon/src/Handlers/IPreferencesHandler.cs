/*
 * Key-value preferences contract. Its typed getters fall back to a default, and its setters and
 * clears are chainable.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IPreferencesHandler
    {
        string GetString(string key, string defValue = null);

        /// <summary>
        /// Missing integers default to 0, and missing booleans default to false.
        /// </summary>
        int GetInt(string key, int defValue = 0);

        bool GetBoolean(string key, bool defValue = false);

        bool Contains(string key);

        IPreferencesHandler Set(string key, string value);

        IPreferencesHandler Set(string key, int value);

        IPreferencesHandler Set(string key, bool value);

        IPreferencesHandler Clear();

        /// <summary>
        /// Clear has a keyless overload and one that takes a key.
        /// </summary>
        IPreferencesHandler Clear(string key);
    }
}
