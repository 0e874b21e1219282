/*
 * Wraps three remote calls for giving data allowance to another number, behind a lazily created
 * singleton. CallGigaRegaloTestiSezione fetches the section texts and also stores the number it
 * was called with as the donor. CallRegalaGiga falls back to that stored donor when no donor is
 * passed, so in that case the texts call has to run first. Each call reports server exceptions
 * through ExceptionProvider and returns null or false instead of rethrowing.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic.GigaRegalo
{
    public class GigaRegaloLogic
    {
         private static readonly Lazy<GigaRegaloLogic> instance =
        new Lazy<GigaRegaloLogic>(() => { return new GigaRegaloLogic(); });
        public static GigaRegaloLogic Instance => instance.Value;

        private string _phoneNumberDonor;

        public string TestoPopupAlert { get; private set; }

        private GigaRegaloTestiSezione.Response _responseTestiSezione;

        /// <summary>
        /// Resolved on every access rather than cached in a field.
        /// </summary>
        private IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }
        public async Task<GigaRegaloTestiSezione.Response> CallGigaRegaloTestiSezione(string phoneNumber, bool isForceCall = true)
        {            
            // The request is built before the try block, so an exception from Create is not caught
            // here.
            var request = GigaRegaloTestiSezione.Request.Create(phoneNumber);
            try
            {
                // With isForceCall false, the cached response is returned even when phoneNumber
                // differs from the number it was fetched for, because the cache is not keyed by
                // number. The donor is set before the await, so it changes even if the fetch then
                // fails.
                if (isForceCall || _responseTestiSezione == null)
                {
                    _phoneNumberDonor = phoneNumber;
                    _responseTestiSezione = await RemoteDataService.GetGigaRegalo_testiSezione(request);
                }               
                return _responseTestiSezione;
            }
            catch (Exception exc)
            {
                System.Console.WriteLine("GigaregaloLogic: exception");
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
            return null;
        }

        public async Task<bool> CallGigaRegaloCheckNumero(string phoneNumber)
        {
            var request = GigaRegaloCheckNumero.Request.Create(phoneNumber);
            try
            {
                // The response body is ignored, so true means only that the call completed without
                // throwing.
                await RemoteDataService.GetGigaRegalo_checkNumero(request);
                return true;
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
                return false;
            }
        }


        public async Task<GigaRegaloRegalaGiga.Response> CallRegalaGiga(
            string msisdnReceiver,
            string msisdnDonor = "")
        {
            // Example: calling CallRegalaGiga(receiver) after CallGigaRegaloTestiSezione(A) sends
            // A as the donor. A non-empty msisdnDonor overrides the stored donor, and with neither
            // the stored value is null.
            var request = GigaRegaloRegalaGiga.Request.Create(
                                string.IsNullOrEmpty(msisdnDonor) ? _phoneNumberDonor : msisdnDonor,
                                msisdnReceiver);
            try
            {
                return await RemoteDataService.PostGigaRegalo_regalaGiga(request);
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
            return null;
        }
    }
}
