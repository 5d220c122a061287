using System.IO;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class CoreTests
    {
        [Fact]
        public void LoginThroughRequestManagerSetsTheAccountStatus()
        {
            Stand.Login();
            Assert.Equal(ACCOUNT_STATUS.LOGIN, DataInfoManager.GetAccountStatus());
        }
    }
}
