// Stand-in for the registration web service (a licence server): a SOAP 1.1 server on 127.0.0.1
// serving the five operations the plug-in calls. Updates and news come from a catalogue file;
// licence questions are always refused.
// Usage: IRCServer.exe <port> <catalogue.xml>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Intel.SoftwareManager.DataProvider.IRC;

namespace IRCServer
{
    /// <summary>
    /// Main serves requests one at a time on a single thread. The first child of each SOAP body
    /// names the operation, and that element's children are the parameters, with a missing one read
    /// as an empty string. Answer chooses the result string and Reply wraps it as
    /// OperationResponse/OperationResult. Any exception, including an unknown operation or a
    /// malformed body, becomes a 500 SOAP fault. ProductInfo finds the product by media_id, checks
    /// update_id, and drops updates and messages marked test="true" unless showTestUpdate is "y".
    /// </summary>
    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "http://Intel.com/wsRegCenterTools/112004";

        // The one answer a licence server's stand-in gives to every licence question.
        static readonly int Refusal = (int)EIRCError.ERROR_IRC_ANSWER;

        static void Main(string[] args)
        {
            XElement catalogue = XElement.Load(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    XElement operation = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    string result = Answer(catalogue, operation.Name.LocalName, name => (string)operation.Element(Service + name) ?? "");
                    Reply(context, 200, new XElement(Service + operation.Name.LocalName + "Response",
                        new XElement(Service + operation.Name.LocalName + "Result", result)));
                }
                catch (Exception e)
                {
                    Reply(context, 500, new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message)));
                }
            }
        }

        static string Answer(XElement catalogue, string operation, Func<string, string> parameter)
        {
            switch (operation)
            {
                case "GetISMProductInfo":
                    return ProductInfo(catalogue, parameter("mediaID"), parameter("updateID"), parameter("showTestUpdate") == "y").ToString();
                case "GetLicensesInfo":
                    return new XElement("root", new XElement("licenses",
                        parameter("snList").Split(';').Select(sn => new XElement("license", new XElement("sn", sn), new XElement("error_code", Refusal))))).ToString();
                case "CheckSNVsMediaIDList":
                    return string.Join(";", parameter("mediaIDList").Split(';').Select(id => "0"));
                case "CheckSNVsMediaID":
                case "ActivateNodeLockedLicense":
                    return "[" + Refusal + "]";
                default:
                    throw new NotSupportedException("Unknown operation " + operation);
            }
        }

        static XElement ProductInfo(XElement catalogue, string mediaId, string updateId, bool showTest)
        {
            XElement product = catalogue.Elements("product").FirstOrDefault(p => (string)p.Attribute("media_id") == mediaId);
            if (product == null)
                return new XElement("root", new XElement("return_code", (int)EIRCError.MEDIA_ID_NF));

            if (!product.Elements("update_id").Any(id => id.Value == updateId))
                return new XElement("root", new XElement("return_code", (int)EIRCError.UPDATE_ID_NF), new XElement("format", "1.0"));

            Func<string, XElement[]> shown = name => product.Elements(name)
                .Where(e => showTest || (string)e.Attribute("test") != "true")
                .Select(e => new XElement(e.Name, e.Elements())).ToArray();
            return new XElement("root",
                new XElement("return_code", (int)EIRCError.SUCCESS),
                new XElement("format", "1.0"),
                new XElement("updates", shown("update")),
                new XElement("product_news", shown("message")));
        }

        static void Reply(HttpListenerContext context, int status, XElement body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
