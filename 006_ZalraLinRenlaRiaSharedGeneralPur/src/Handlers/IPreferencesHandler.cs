/*
 * Key-value preference store with typed getters whose defaults are null, 0 and false, and with
 * setters and Clear that return the store for chaining.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
    public interface IPreferencesHandler
    {
		string GetString(string key, string defValue = null);
		int GetInt(string key, int defValue = 0);
		bool GetBoolean(string key, bool defValue = false);
        IPreferencesHandler Set(string key, string value);
        IPreferencesHandler Set(string key, int value);
        IPreferencesHandler Set(string key, bool value);
		IPreferencesHandler Clear();
    }
}
