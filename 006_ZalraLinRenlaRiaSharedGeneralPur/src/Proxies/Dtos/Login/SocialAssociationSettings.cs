/*
 * Request and response for the social association call: Request sends the OAuth token and verifier
 * as oauthToken and oauthVerifier without deriving from BaseRequest, and Response adds nothing to
 * EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
	public class SocialAssociationSettings
	{
		public class Request
		{
			[JsonProperty(PropertyName = "oauthToken")]
			public string OauthToken { get; set; }
			[JsonProperty(PropertyName = "oauthVerifier")]
			public string OauthVerifier { get; set; }

			public static Request Create(string oauth_token, string oauth_verifier)
			{
				return new Request()
				{
					OauthToken = oauth_token,
					OauthVerifier = oauth_verifier
				};
			}
		}

		public class Response : EmptyResponse { }
	}
}
