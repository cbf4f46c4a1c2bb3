/*
 * Checks that UpdateConfiguration saves and loads UpdateConfig.xml, that
 * UpdateManager.HaveNewVersion compares against a SOAP reply from TestServer, the default
 * UpdaterSoapClient endpoint, and HashtableSerailizable through XmlSerializer.
 * UpdateConfiguration.Instance is shared static state, so the file it writes is deleted after the
 * test.
 */
using System.Collections;
using System.ServiceModel;
using System.Xml.Serialization;
using Selrivo.Core.Application.Updates;
using UpdateService;
using Xunit;

namespace Tests.Net48
{
    public class UpdateTests
    {
        [Fact]
        public void UpdateConfigurationRoundTripsWithTheInfoKeyEncrypted()
        {
            // Instance is a single shared object, so the values set here remain in it after this
            // test.
            var config = UpdateConfiguration.Instance;
            config.ApplicationNamespace = "bridevan.renvitia";
            config.InfoKey = "CLIENTE-0001";
            config.IgnoreFiles = "LEIAME.txt;";
            config.ProcessesToClose = "outro";
            config.Save();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateConfig.xml");
            try
            {
                string file = File.ReadAllText(path);
                // Blanking all four properties before Load means the asserts can only pass if Load
                // read them back from the file.
                config.ApplicationNamespace = config.InfoKey = config.IgnoreFiles = config.ProcessesToClose = "";
                config.Load();

                Assert.Contains("<APPNAMESPACE>bridevan.renvitia</APPNAMESPACE>", file);
                // The key's plain text must be absent from the file while Load still returns it,
                // so Save must encrypt it and Load must decrypt it.
                Assert.DoesNotContain("CLIENTE-0001", file);
                Assert.Equal("bridevan.renvitia", config.ApplicationNamespace);
                Assert.Equal("CLIENTE-0001", config.InfoKey);
                Assert.Equal("LEIAME.txt;", config.IgnoreFiles);
                Assert.Equal("outro", config.ProcessesToClose);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// These cases need the running version to be at least 1.0.0 and below 1.1.0. An empty last
        /// version must give false rather than throw.
        /// </summary>
        [Theory]
        [InlineData("1.1.0", true)]
        [InlineData("1.0.0", false)]
        [InlineData("0.9.12", false)]
        [InlineData("", false)]
        public void HaveNewVersionOnlyForAVersionAboveTheRunningOne(string lastVersion, bool expected)
        {
            using (var server = new TestServer((request, body) =>
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetLastVersionResponse xmlns=\"http://tempuri.org/\">" +
                $"<GetLastVersionResult>{lastVersion}</GetLastVersionResult></GetLastVersionResponse></s:Body></s:Envelope>"))
            {
                bool haveNewVersion = new UpdateManager().HaveNewVersion("bridevan.renvitia", "CLIENTE-0001", false, showDialogDescriptionAndChangeLog: false, verifyBeta: true);

                Assert.Equal(expected, haveNewVersion);
                // Single() requires exactly one service call per check, and the request body must
                // carry appNamespace followed by infoKey.
                Assert.Contains("<appNamespace>bridevan.renvitia</appNamespace><infoKey>CLIENTE-0001</infoKey>", server.Requests.Single());
            }
        }

        [Fact]
        public void DefaultUpdateServiceEndpointUsesTransportSecurity()
        {
            // Built from the named endpoint configuration alone, so the scheme and security mode
            // checked here are the defaults.
            var client = new UpdaterSoapClient(UpdaterSoapClient.EndpointConfiguration.UpdaterSoap);

            Assert.Equal(Uri.UriSchemeHttps, client.Endpoint.Address.Uri.Scheme);
            Assert.Equal(BasicHttpSecurityMode.Transport, ((BasicHttpBinding)client.Endpoint.Binding).Security.Mode);
        }

        [Fact]
        public void HashtableSerailizableRoundTripsThroughXmlSerializer()
        {
            // The keys mix a string and an int, and one value is a Point. copy[7] only finds its
            // value if the int key type survives the round trip.
            var table = new HashtableSerailizable { { "nome", "Ana" }, { 7, new System.Drawing.Point(3, 4) } };
            var serializer = new XmlSerializer(typeof(HashtableSerailizable));
            var xml = new StringWriter();
            serializer.Serialize(xml, table);

            var copy = (Hashtable)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal(2, copy.Count);
            Assert.Equal("Ana", copy["nome"]);
            Assert.Equal(new System.Drawing.Point(3, 4), copy[7]);
        }

        [Fact]
        public void EmptyHashtableSerailizableKeepsTheElementAfterIt()
        {
            // An empty table written before a filled one checks that reading the empty element
            // does not consume the next one. Otherwise the array would lose an entry or the second
            // table its key.
            var tables = new[] { new HashtableSerailizable(), new HashtableSerailizable { { "tema", "escuro" } } };
            var serializer = new XmlSerializer(typeof(HashtableSerailizable[]));
            var xml = new StringWriter();
            serializer.Serialize(xml, tables);

            var copy = (HashtableSerailizable[])serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal(2, copy.Length);
            Assert.Empty(copy[0]);
            Assert.Equal("escuro", copy[1]["tema"]);
        }
    }
}
