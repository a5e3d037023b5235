using System.IO;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void AddressWrittenAtLoginIsReadByTheNextStart()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            new ConfigImpl_XML(file, true).WriteString("AppConfig", "VCWSUrl", "http://localhost:8090/VC4WS");

            var nextStart = new ConfigImpl_XML(file, true);

            Assert.Equal("http://localhost:8090/VC4WS", nextStart.ReadString("AppConfig", "VCWSUrl"));
            Assert.Null(nextStart.ReadString("AppConfig", "LastSlnId"));
            Assert.Equal(-1L, nextStart.ReadInt64("AppConfig", "LastSlnId", -1L));
            File.Delete(file);
        }
    }
}
