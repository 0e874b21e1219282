/*
 * Tests the REST client on its own, with no screens involved. Each test builds a RenlaRiaServices
 * either with no stored credentials or with the seeded user's username and password. The tests
 * cover four things: the login token, the typed error for a wrong password, signing in again after
 * tokens expire, the 401 message when no credentials are stored, and a nickname written through
 * UserSimLogic and read back after a fresh sync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxy.RestServices;

namespace RenlaRia.Tests
{
    /// <summary>
    /// 002's REST client against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class ServicesTests
    {
        public ServicesTests()
        {
            // Reads Backend.State only so that its getter runs before FakeModule.Initialize. The
            // value is discarded.
            _ = Backend.State;
            FakeModule.Initialize();
        }

        [Fact]
        public async Task Login_Gives_A_Token_For_Right_Credentials_And_The_Error_Envelope_For_A_Wrong_Password()
        {
            // No stored credentials and no login callback, so only the explicit ExecUserLogin
            // calls sign in.
            var services = new RenlaRiaServices(null, null, null);
            var response = await services.ExecUserLogin(UserLogin.Request.Create(Backend.Username, Backend.Password));
            Assert.False(string.IsNullOrEmpty(response.TokenAuthentication));

            // A wrong password surfaces as the generic exception typed on the login response, and
            // its StatusCode carries the HTTP status.
            var error = await Assert.ThrowsAsync<RenlaRiaServicesException<UserLogin.Response>>(
                () => services.ExecUserLogin(UserLogin.Request.Create(Backend.Username, "wrong")));
            Assert.Equal(401, error.StatusCode);
        }

        [Fact]
        public async Task Authenticated_Call_Logs_In_With_The_Stored_Credentials_Again_When_The_Token_Has_Expired()
        {
            int logins = 0;
            // The callback counts logins. The first GetSimList logs in once, ExpireTokens
            // invalidates that token, and the second call must log in again with the stored
            // credentials, so the count is 2.
            var services = new RenlaRiaServices(Backend.Username, Backend.Password, r => logins++);
            Assert.NotEmpty((await services.GetSimList()).List);
            Backend.State.ExpireTokens();
            Assert.NotEmpty((await services.GetSimList()).List);
            Assert.Equal(2, logins);
        }

        [Fact]
        public async Task Authenticated_Call_Without_Credentials_Is_The_401_That_ExceptionProvider_Expects()
        {
            // With nothing to log in with, the call fails as an ArgumentException whose message
            // embeds the status in the marked form checked below.
            var error = await Assert.ThrowsAsync<ArgumentException>(() => new RenlaRiaServices(null, null, null).GetSimList());
            Assert.Contains("STATUS: ___401___", error.Message);
        }

        [Fact]
        public async Task Sim_Nickname_Written_Through_UserSimLogic_Is_Read_Back_From_The_Backend()
        {
            Assert.True(await UserSimLogic.Instance.SyncLocalData());
            var sim = UserSimLogic.Instance.GetByPhoneNumber(Backend.Sim2);
            // A random suffix of four hex characters from the GUID makes the new nickname differ
            // from any earlier run, so the read-back cannot pass on a stale value.
            sim.NickName = "Tablet " + Guid.NewGuid().ToString("N").Substring(0, 4);
            await UserSimLogic.Instance.UpdateNickname(sim);

            Assert.True(await UserSimLogic.Instance.SyncLocalData());
            Assert.Equal(sim.NickName, UserSimLogic.Instance.Get().Single(s => s.PhoneNumber == Backend.Sim2).NickName);
        }
    }
}
