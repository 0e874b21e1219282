using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>Issue 5: the dashboard and what it opens, through the app in the host.</summary>
    [Collection("App")]
    public class DashboardTests
    {
        [Fact]
        public void J4_Dashboard_Shows_Line_Credit_Counters_And_Promotions_And_The_Credit_Detail()
        {
            var app = new App().SignedIn();
            var screen = app.Screen;
            Assert.Contains("tvNickname TextView \"Il mio numero\"", screen);
            Assert.Matches("tvCredit TextView \"\\d+,\\d\\d €\"", screen);
            Assert.Contains("tv_title TextView \"Smart 50\"", screen);
            Assert.Contains("di 1000 min", screen);
            Assert.Contains("tvPromotionTitle TextView \"Smart 50\"", screen);

            Assert.Contains("tvTitle TextView \"Dettaglio credito\"", app.Run("tap llSimCredit"));
        }
    }
}
