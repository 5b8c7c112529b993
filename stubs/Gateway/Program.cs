// Stand-in for the courier's gateway: a small HTTP server on 127.0.0.1 that answers a POST to
// /WayBill_GetDetail (form body billCode=...) from waybills.txt beside it, newest scan trace first.
// Run it as: mono Gateway.exe <port>
//
// waybills.txt: a bill's line holds its number, status number and sign-for name (empty when not
// signed), tab-separated; each of its scan traces follows on a line that begins with a tab:
// time, scan type, site, operator, operator's phone, description.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
namespace Gateway
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/WayBill_GetDetail")
                    context.Response.StatusCode = 404;
                else
                {
                    string billCode;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream))
                        billCode = HttpUtility.ParseQueryString(reader.ReadToEnd())["billCode"];
                    byte[] body = Encoding.UTF8.GetBytes(Answer(billCode));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        static string Answer(string billCode)
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "waybills.txt"));
            int at = Array.FindIndex(lines, l => !l.StartsWith("\t") && l.Split('\t')[0] == billCode);
            if (at < 0)
                return "{\"billCode\":" + Quote(billCode ?? "") + ",\"traces\":[]}";
            string[] bill = lines[at].Split('\t');
            string traces = string.Join(",", lines.Skip(at + 1).TakeWhile(l => l.StartsWith("\t"))
                .Select(l => l.Split('\t')).OrderByDescending(t => t[1])
                .Select(t => string.Format("{{\"scanDate\":{0},\"scanType\":{1},\"scanSite\":{{\"name\":{2}}},\"operateUser\":{3},\"operateUserPhone\":{4},\"stateDescription\":{5}}}",
                    Quote(t[1]), Quote(t[2]), Quote(t[3]), Quote(t[4]), Quote(t[5]), Quote(t[6]))));
            return string.Format("{{\"billCode\":{0},\"prescriptionStatus\":{1},\"signMan\":{2},\"traces\":[{3}]}}",
                Quote(bill[0]), int.Parse(bill[1]), Quote(bill.Length > 2 ? bill[2] : ""), traces);
        }

        static string Quote(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
