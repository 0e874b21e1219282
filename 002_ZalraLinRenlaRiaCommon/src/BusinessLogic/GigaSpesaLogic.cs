/*
 * Runs the GigaSpesa flow against the backend. CallGigaSpesaListaCooperative stores the phone
 * number it receives, and the popup and activation calls reuse that stored number. The list call
 * must therefore come first; before it, those calls send a null number. The number is stored
 * before the await, so it is kept even when the list call fails.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class GigaSpesaLogic : BaseLogic
    {
        private static readonly Lazy<GigaSpesaLogic> instance = new Lazy<GigaSpesaLogic>(() => new GigaSpesaLogic());
        public static GigaSpesaLogic Instance => instance.Value;

        private string _phoneNumber;

        private GigaSpesaLogic() { }

        public async Task<GigaSpesaListaCooperativeDto.Response> CallGigaSpesaListaCooperative(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            return await RemoteDataService.GetGigaSpesaListaCooperative(GigaSpesaListaCooperativeDto.Request.Create(phoneNumber));
        }

        public async Task<GigaSpesaPopupDto.Response> CallGigaSpesaPopup(string idCooperativa)
        {
            return await RemoteDataService.PostGigaSpesaPopup(GigaSpesaPopupDto.Request.Create(idCooperativa, _phoneNumber));
        }

        public async Task<GigaSpesaActivationDto.Response> CallGigaSpesaActivation(string idCooperativa)
        {
            return await RemoteDataService.PostGigaSpesaActivation(GigaSpesaActivationDto.Request.Create(idCooperativa, _phoneNumber));
        }
    }
}
