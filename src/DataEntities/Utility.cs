using System;
using System.IO;
using System.Web.Hosting;

namespace JALLENIX.DATAENTITIES.Utility
{
    public static class Utility
    {
        /// <summary>Appends the error, with its time and stack, to the site's log (App_Data/Onco.log).</summary>
        public static void WriteLog(Exception ex)
        {
            string path = Path.Combine(HostingEnvironment.MapPath("~/App_Data") ?? AppDomain.CurrentDomain.BaseDirectory, "Onco.log");
            File.AppendAllText(path, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + ex + Environment.NewLine);
        }
    }
}
