using System;
using System.IO;
using System.Net;

namespace SelnoRa.Model
{
    /// <summary>
    /// Error reports not yet sent to support: each is a file in the folder "ErrorReports" of the
    /// working folder; sending posts each to the cloud service and removes the ones it took.
    /// </summary>
    public static class WebReportError
    {
        /// <summary>
        /// Folder that keeps the reports.
        /// </summary>
        public const string Folder = "ErrorReports";

        /// <summary>
        /// Paths of the stored reports, oldest name first; empty when there are none.
        /// </summary>
        public static string[] ListReports()
        {
            if (!Directory.Exists(Folder)) return new string[0];
            string[] files = Directory.GetFiles(Folder);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// Posts every stored report to the service; a report the service took (200) is deleted,
        /// the others stay for the next start.
        /// </summary>
        public static void SendReports()
        {
            foreach (string file in ListReports())
            {
                WebCloudConnection wcc = new WebCloudConnection(0, WebServer.ServiceType.Send, "Send error report", null);
                wcc.Run("service/errorreport?name=" + Uri.EscapeDataString(Path.GetFileName(file)), File.ReadAllText(file), "text/plain; charset=utf-8");
                if (wcc.StatusCode == HttpStatusCode.OK) File.Delete(file);
            }
        }
    }
}
