// Stand-in for the networked multifunction printer: on 127.0.0.1, port 9100 keeps each raw print
// job it receives as a file in the data folder; port 8080 answers the grading-data request
// (cmd=getGradingData&key=K) with the file K.csv of that folder, standing for the sheets it
// scanned and graded, and 404 when there is none.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

class Program
{
    static void Main(string[] args)
    {
        string data = Path.GetFullPath(args.Length > 0 ? args[0] : "mfp-data");
        Directory.CreateDirectory(data);

        var jobs = new TcpListener(IPAddress.Loopback, 9100);
        jobs.Start();
        new Thread(() =>
        {
            for (int n = 1; ; n++)
                using (var client = jobs.AcceptTcpClient())
                using (var file = File.Create(Path.Combine(data, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + n + ".prn")))
                    client.GetStream().CopyTo(file);
        }) { IsBackground = true }.Start();

        var http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:8080/");
        http.Start();
        Console.WriteLine("MFP stand-in: jobs on 127.0.0.1:9100, grading data on :8080, folder " + data);
        while (true)
        {
            var context = http.GetContext();
            string key = context.Request.QueryString["key"];
            string file = key == null ? null : Path.Combine(data, Path.GetFileName(key) + ".csv");
            if (context.Request.QueryString["cmd"] == "getGradingData" && File.Exists(file))
            {
                byte[] body = File.ReadAllBytes(file);
                context.Response.ContentType = "text/csv";
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }
}
