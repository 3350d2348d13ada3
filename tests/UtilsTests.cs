using TELVILIO.Utils;
using Xunit;

namespace Tests
{
    public class UtilsTests
    {
        [Fact]
        public void SystemIdIsStableAndEncodedOneWay()
        {
            var id = Utils.GetSystemId();
            Assert.NotEmpty(id);
            Assert.Equal(id, Utils.GetSystemId());
            var encoded = Utils.GetSystemIdEn();
            Assert.Equal(Utils.GetSystemIdEn(id), encoded);
            Assert.NotEqual(id, encoded);
            Assert.NotEqual(Utils.GetSystemIdEn(id + "x"), encoded);
        }
    }
}
