/*
 * Checks two parts of the shared library directly, without the app host: the output formats of the
 * hash helper, and how the SIM logic picks the default line once fakes of the handlers are bound.
 */
using System.Linq;
using Xunit;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;

namespace RenlaRia.Tests
{
    [Collection("App")]
    public class CommonTests
    {
        [Fact]
        public void HashHelper_Signs_Requests_With_Lowercase_Sha1_And_Keys_Cache_With_Base64_Sha256()
        {
            // 40 lowercase hex digits hold SHA-1's 20 bytes, while the SHA-256 below is 44 base64
            // characters for its 32 bytes.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", HashHelper.Sha1("abc"));
            Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", HashHelper.Sha256("abc"));
        }

        [Fact]
        public async System.Threading.Tasks.Task UserSimLogic_Default_Line_Follows_The_Saved_Default_Number_Else_The_Flag()
        {
            // Binds the fakes before the logic is touched. RemoveAll then clears lines that
            // earlier tests left in the singleton.
            FakeModule.Initialize();
            var logic = UserSimLogic.Instance;
            logic.RemoveAll();
            var first = UserSim.Create("3330000001", "Mia", true, null, null, "Base", null);
            var second = UserSim.Create("3330000002", "Lavoro", false, null, null, "Base", null);
            logic.Add(new[] { first, second });

            // With no saved default number, the line whose flag (third argument) is true is the
            // one selected.
            Assert.Same(first, logic.GetSelectedSimFromDefault());

            var items = logic.Get().ToArray();
            await logic.UpdateDefaultSim(second, items);
            Assert.True(second.IsDefault);
            Assert.False(first.IsDefault);
            Assert.Equal("3330000002", logic.GetDefaultPhoneNumber());
            Assert.Same(second, logic.GetSelectedSimFromDefault());
        }
    }
}
