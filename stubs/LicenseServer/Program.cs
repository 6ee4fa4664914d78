// Stand-in for the licence server: it always refuses. Every request gets 403 and
// {"error": "..."} naming the refused path; each request is logged to stdout with its count.
using System;
using System.Net;
using System.Text;

namespace LicenseServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:8765/");
            listener.Start();
            Console.WriteLine("listening " + string.Join(" ", listener.Prefixes));
            for (int count = 1; ; count++)
            {
                HttpListenerContext ctx = listener.GetContext();
                string path = ctx.Request.Url.AbsolutePath.Trim('/').Replace("\"", "");
                Console.WriteLine(count + " " + ctx.Request.HttpMethod + " /" + path);
                byte[] body = Encoding.UTF8.GetBytes("{\"error\": \"stand-in: " + path + " refused\"}");
                ctx.Response.StatusCode = 403;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }
    }
}
