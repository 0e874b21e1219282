namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class CheckPhoneNumber
    {

        /// <summary>
        /// Only PhoneNumber is sent, through BaseRequest.
        /// </summary>
        public class Request : BaseRequest
        {
            /// Initialize the class with the request parameters
            /// <param name="phoneNumber">phone number entered by the user</param>
            public static Request Create(string phoneNumber)
            {
                // The phone number is passed through unchanged.
                return new Request
                {
                    PhoneNumber = phoneNumber
                };
            }

        }
        public class Response : EmptyResponse
        {
        }

    }
}
