/*
 * Pinging loopback must succeed, and a null gateway gives a failed result whose gateway text is
 * empty.
 */
using Xunit;

namespace AdapterDiagnostics.Tests
{
    public class ConnectivityVerifierTests
    {
        [Fact]
        public void GatewayIsPingedOnlyWhenGiven()
        {
            Assert.True(ConnectivityVerifier.VerifyGateway("127.0.0.1").GatewayOk);
            var none = ConnectivityVerifier.VerifyGateway(null);
            Assert.False(none.GatewayOk);
            Assert.Equal(string.Empty, none.Gateway);
        }
    }
}
