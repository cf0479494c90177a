using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Case03_5;
using Case03_5.Service;
using Microsoft.Win32;

namespace SocketSystem.Tests
{
    public class Case03_5Tests
    {
        [Fact]
        public void RegisterResultRoundTripsThroughXml()
        {
            var serializer = new XmlSerializer(typeof(RegisterResult));
            var text = new StringWriter();
            serializer.Serialize(text, new RegisterResult { Ret = 1, Encode = "utf-8", Msg = "ok" });
            XNamespace tempuri = "http://tempuri.org/";
            XElement written = XElement.Parse(text.ToString());
            Assert.Equal("1", (string)written.Element(tempuri + "Ret"));
            Assert.Equal("utf-8", (string)written.Element(tempuri + "Encode"));
            Assert.Equal("ok", (string)written.Element(tempuri + "Msg"));

            var read = (RegisterResult)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(1, read.Ret);
            Assert.Equal("utf-8", read.Encode);
            Assert.Equal("ok", read.Msg);
        }

        [Fact]
        public void GetMacAddressReadsTheFirstNonLoopbackAdapter()
        {
            string first = Directory.GetDirectories("/sys/class/net").Select(Path.GetFileName).Where(name => name != "lo")
                .OrderBy(name => int.Parse(File.ReadAllText($"/sys/class/net/{name}/ifindex"))).FirstOrDefault() ?? "lo";
            string expected = File.ReadAllText($"/sys/class/net/{first}/address").Trim().Replace(":", "").ToUpperInvariant();
            Assert.Equal(expected, new MacAddr().GetMacAddress());
        }

        [Fact]
        public void GetMacAddressListReadsEachAdapterKey()
        {
            const string interfaces = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces";
            const string loopback = "Network adapter: lo<>IP Address: 127.0.0.1<>MAC Address: 00:00:00:00:00:00";
            Assert.Contains(loopback, new MacAddr().GetMacAddressList().Cast<string>());
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(interfaces + @"\lo"))
                    key.SetValue("DhcpIPAddress", "127.0.0.9");
                Assert.Contains(loopback.Replace(".0.0.1", ".0.0.9"), new MacAddr().GetMacAddressList().Cast<string>());

                Registry.LocalMachine.DeleteSubKeyTree(interfaces + @"\lo");
                Assert.DoesNotContain(new MacAddr().GetMacAddressList().Cast<string>(), entry => entry.StartsWith("Network adapter: lo<>"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(interfaces + @"\lo", false);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(interfaces + @"\lo"))
                    key.SetValue("IPAddress", new[] { "127.0.0.1" });
            }
        }
    }
}
