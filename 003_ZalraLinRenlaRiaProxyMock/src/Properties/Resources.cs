namespace ZalraLin.RenlaRia.Proxy.Mock.Properties
{
    /// <summary>
    /// The mock's resource values (its .resx is not in the sources): the backend stand-in on this machine.
    /// </summary>
    internal static class Resources
    {
        internal const string SERVICES_BASE_ADDRESS = ZalraLin.RenlaRia.Common.Proxy.RestServices.ServicesUtility.LOCAL_MACHINE;
        internal const string SERVICES_ROOT_END_POINT = ZalraLin.RenlaRia.Common.Proxy.RestServices.RenlaRiaServices.SERVICES_ROOT_END_POINT + "/" + ZalraLin.RenlaRia.Common.Proxy.RestServices.RenlaRiaServices.SERVICES_ROOT_END_POINT_VERSIONING;
    }
}
