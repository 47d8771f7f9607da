/*
 * Tests the SOAP client class Service1 by pointing it at a local HttpListener on a free loopback
 * port. Each test passes Call a canned response body and an action that invokes one client method.
 * A background task accepts that request, stores its SOAPAction header and parsed XML body in an
 * Exchange, and writes the envelope back. The test then checks the stored request with XPath,
 * using the prefixes from Namespaces, and checks the values the client read from the reply.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using RaldeDex.RaldeDexWS_IIS;
using Xunit;

namespace RaldeDex.Tests
{
    /// <summary>
    /// Service1 against a loopback HttpListener that answers one SOAP call with a canned envelope
    /// and keeps the request it got.
    /// </summary>
    public class Service1Tests
    {
        private const string Tempuri = "http://tempuri.org/";
        private const string Contract = "http://schemas.datacontract.org/2004/07/RaldeDexWS";

        /// <summary>
        /// The server task fills these fields, and the test reads them only after Call has waited
        /// for that task.
        /// </summary>
        private class Exchange
        {
            public string SoapAction;
            public XmlDocument Body;
        }

        /// <summary>
        /// Finds a free port by binding a TcpListener to port 0 and releasing it, then starts an
        /// HttpListener on that port. Another process can take the port in between, so a failed
        /// start is retried.
        /// </summary>
        private static HttpListener StartListener(out string url)
        {
            for (int attempt = 0; ; attempt++)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                url = "http://127.0.0.1:" + port + "/";
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(url);
                try
                {
                    listener.Start();
                    return listener;
                }
                catch (HttpListenerException)
                {
                    listener.Close();
                    // Ten attempts in all (0 through 9); the tenth failure rethrows the
                    // HttpListenerException to the test.
                    if (attempt == 9) throw;
                }
            }
        }

        // Runs one call of the client against the listener, which answers with the given body
        // inside a SOAP envelope.
        private static Exchange Call(string responseBody, Action<Service1> call)
        {
            string url;
            HttpListener listener = StartListener(out url);
            try
            {
                Exchange exchange = new Exchange();
                // Handles exactly one request, so a second call inside the action would get no
                // answer.
                Task server = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    exchange.SoapAction = context.Request.Headers["SOAPAction"];
                    exchange.Body = new XmlDocument();
                    exchange.Body.Load(context.Request.InputStream);
                    byte[] reply = Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                        responseBody + "</s:Body></s:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    // Setting the length sends a Content-Length header, so the reply is not
                    // chunked.
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                Service1 client = new Service1();
                client.Url = url;
                client.Timeout = 10000;
                // Blocks until the reply arrives or the 10000 ms timeout runs out.
                call(client);
                // Waiting here makes sure the Exchange fields are written before they are
                // returned. If the wait returns false, the test fails.
                Assert.True(server.Wait(10000));
                return exchange;
            }
            finally
            {
                // Runs even when the call or the assertion throws, so the listener is always
                // closed.
                listener.Close();
            }
        }

        /// <summary>
        /// Maps s, t and c to the SOAP envelope, operation and data-contract namespaces that both
        /// tests use in their XPath expressions.
        /// </summary>
        private static XmlNamespaceManager Namespaces(XmlDocument document)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
            ns.AddNamespace("t", Tempuri);
            ns.AddNamespace("c", Contract);
            return ns;
        }

        [Fact]
        public void TargetManagementItemTemplateGetRowsSendsTheQueryAndReadsTheTemplates()
        {
            ObjectTargetTemplate[] rows = null;
            Exchange exchange = Call(
                "<TargetManagementItemTemplate_GetRowsResponse xmlns=\"" + Tempuri + "\">" +
                "<TargetManagementItemTemplate_GetRowsResult xmlns:a=\"" + Contract + "\">" +
                "<a:ObjectTargetTemplate><a:GuidTargetTemplate>t-1</a:GuidTargetTemplate><a:Name>Ana</a:Name><a:Template>AQID</a:Template></a:ObjectTargetTemplate>" +
                "<a:ObjectTargetTemplate><a:GuidTargetTemplate>t-2</a:GuidTargetTemplate><a:Name>Ivo</a:Name></a:ObjectTargetTemplate>" +
                "</TargetManagementItemTemplate_GetRowsResult></TargetManagementItemTemplate_GetRowsResponse>",
                client => rows = client.TargetManagementItemTemplate_GetRows("SELECT * FROM target_management_item_template"));

            // The client wraps the action in double quotes, so the expected value includes them.
            Assert.Equal("\"http://tempuri.org/IService1/TargetManagementItemTemplate_GetRows\"", exchange.SoapAction);
            XmlNamespaceManager ns = Namespaces(exchange.Body);
            Assert.Equal("SELECT * FROM target_management_item_template",
                exchange.Body.SelectSingleNode("/s:Envelope/s:Body/t:TargetManagementItemTemplate_GetRows/t:_sql", ns).InnerText);

            // The reply holds two ObjectTargetTemplate elements, and the second has no Template
            // element.
            Assert.Equal(2, rows.Length);
            Assert.Equal("t-1", rows[0].GuidTargetTemplate);
            Assert.Equal("Ana", rows[0].Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, rows[0].Template);
            Assert.Equal("Ivo", rows[1].Name);
            // A member missing from the reply leaves the property null rather than an empty array.
            Assert.Null(rows[1].Template);
        }

        [Fact]
        public void UserUpdateSendsTheUserAsDataContractAndReturnsTheServiceAnswer()
        {
            string answer = null;
            Exchange exchange = Call(
                "<User_UpdateResponse xmlns=\"" + Tempuri + "\"><User_UpdateResult>OK</User_UpdateResult></User_UpdateResponse>",
                client => answer = client.User_Update(new ObjectUser
                {
                    Guid = "u-7",
                    Username = "ivana",
                    Name = "Ivana",
                    Surname = "Horvat",
                    GuidUserType = "ut-2",
                    AlertEmail = "True"
                }));

            Assert.Equal("\"http://tempuri.org/IService1/User_Update\"", exchange.SoapAction);
            XmlNamespaceManager ns = Namespaces(exchange.Body);
            // The user is sent as the _item parameter, with its members in the data-contract
            // namespace rather than the operation namespace.
            XmlNode item = exchange.Body.SelectSingleNode("/s:Envelope/s:Body/t:User_Update/t:_item", ns);
            Assert.NotNull(item);
            Assert.Equal("u-7", item.SelectSingleNode("c:Guid", ns).InnerText);
            Assert.Equal("ivana", item.SelectSingleNode("c:Username", ns).InnerText);
            Assert.Equal("ut-2", item.SelectSingleNode("c:GuidUserType", ns).InnerText);

            // The service reads data-contract members in ordinal name order.
            string previous = "";
            foreach (XmlNode member in item.ChildNodes)
            {
                // Each name must sort strictly after the one before it, which also rules out
                // duplicate members.
                Assert.True(string.CompareOrdinal(previous, member.LocalName) < 0, member.LocalName + " after " + previous);
                previous = member.LocalName;
            }

            // The text of User_UpdateResult comes back to the caller as a plain string.
            Assert.Equal("OK", answer);
        }
    }
}
