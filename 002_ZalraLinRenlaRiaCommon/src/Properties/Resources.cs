namespace ZalraLin.RenlaRia.Common.Properties
{
    /// <summary>
    /// The library's resource values (the project's .resx is not in the sources).
    /// </summary>
    internal static class Resources
    {
        internal const string RENLARIA_SERVICES_SUCCESSFUL_CODE = "OK";
        internal const string RENLARIA_SERVICES_DATE_TIME_FORMAT = "dd/MM/yyyy HH:mm:ss";
        internal const string RENLARIA_SERVICES_DEFAULT_CONTENT_TYPE = "application/json";
    }
}
