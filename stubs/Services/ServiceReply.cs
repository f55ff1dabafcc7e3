// Part of the web service stand-in (see WebServiceStandIn.cs): a reply a handler hands back.
using System.Text;

namespace Services
{
    /// <summary>
    /// Status, content type and body of a reply.
    /// </summary>
    public sealed class ServiceReply
    {
        public ServiceReply(int statusCode, string contentType, byte[] body)
        {
            StatusCode = statusCode;
            ContentType = contentType;
            Body = body;
        }

        public int StatusCode { get; private set; }

        public string ContentType { get; private set; }

        public byte[] Body { get; private set; }

        /// <summary>A 200 reply carrying <paramref name="text"/> in UTF-8.</summary>
        public static ServiceReply Text(string text, string contentType = "text/plain")
        {
            return new ServiceReply(200, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        /// <summary>A reply with only a status and a short reason.</summary>
        public static ServiceReply Status(int statusCode, string reason)
        {
            return new ServiceReply(statusCode, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(reason));
        }
    }
}
