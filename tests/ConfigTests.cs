/*
 * Checks that ClientAppInit lists the web-service address stored under AppConfig/VCWSUrl in the
 * client config first, marked LastRun. The default address passed in must follow it, marked
 * Default.
 */
using System.IO;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void AddressKeptAtLoginIsOfferedAtTheNextStart()
        {
            string file = ExApp_WinFm.GetAssistFileName(null, ".xml");
            // The test starts with no file, so only the value written below is in the config;
            // WSUrlList is cleared so that nothing from an earlier run is counted.
            File.Delete(file);
            // LoginFm keeps the address that answered in the client config
            EMClientApp.ClientConfig = new ConfigImpl_XML(file, true);
            EMClientApp.ClientConfig.WriteString("AppConfig", "VCWSUrl", "http://localhost:8090/VC4WS");
            EMClientApp.WSUrlList.Clear();

            EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", "http://localhost:1/VC4WS");

            Assert.Equal(new[] { "LastRun http://localhost:8090/VC4WS", "Default http://localhost:1/VC4WS" },
                EMClientApp.WSUrlList.Select(x => x.Source + " " + x.Url));
            File.Delete(file);
        }
    }
}
