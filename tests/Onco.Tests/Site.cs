/*
 * Builds and runs a private copy of the site for the tests in the site collection. The constructor
 * copies src to a temporary root, builds Onco.db with sqlite3 and rewrites the mail address in
 * Web.config. It then writes an nginx config, starts the SMTP server, the Mono FastCGI server and
 * nginx, and polls until the home page answers. Sql and Recusando work on the same database file
 * the site reads, and Dispose kills the processes and deletes the root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Onco.Tests
{
    /// <summary>
    /// Serves a copy of the built site from a temporary folder, with a fresh database made from
    /// src/App_Data/Onco.sql and tests/data/*.sql, through fastcgi-mono-server4 and nginx on free
    /// loopback ports (nginx as one process, so that stopping it leaves no workers behind), and the SMTP stand-in on a
    /// loopback address of its own.
    /// </summary>
    public class Site : IDisposable
    {
        public string Root { get; private set; }
        public string Url { get; private set; }
        public string MailFolder { get; private set; }
        /// <summary>
        /// Holds the three processes in the order they start: SMTP, FastCGI, nginx; Dispose kills
        /// them in that order.
        /// </summary>
        private readonly Process[] processes;

        public Site()
        {
            // Walks up from the test binaries to the folder holding src/Onco.csproj. At the
            // file-system root Path.GetDirectoryName returns null, so if no such folder exists,
            // Path.Combine throws.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "src", "Onco.csproj")))
                repo = Path.GetDirectoryName(repo);
            // A GUID-named root keeps separate runs apart.
            Root = Path.Combine(Path.GetTempPath(), "onco-" + Guid.NewGuid().ToString("N"));
            string web = Path.Combine(Root, "site");
            Copy(Path.Combine(repo, "src"), web);
            MailFolder = Path.Combine(Root, "mail");
            // aiosmtpd's Mailbox makes the maildir's folders only when the mail folder is missing.
            foreach (string folder in new[] { "tmp", "new", "cur" })
                Directory.CreateDirectory(Path.Combine(MailFolder, folder));

            // The schema comes first, then each tests/data seed file in sorted path order. They
            // are joined into one script that sqlite3 reads on standard input, creating the
            // database file.
            string sql = string.Join("\n", new[] { Path.Combine(repo, "src", "App_Data", "Onco.sql") }
                .Concat(Directory.GetFiles(Path.Combine(repo, "tests", "data"), "*.sql").OrderBy(f => f))
                .Select(File.ReadAllText));
            Run("sqlite3", Path.Combine(web, "App_Data", "Onco.db"), sql);

            string smtp = "127.0.0." + new Random().Next(100, 250);
            string config = Path.Combine(web, "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("value=\"127.0.0.1\"", "value=\"" + smtp + "\""));

            // The OS picks each port separately: port is for nginx, and fcgi is for the Mono
            // server that nginx forwards each request to.
            int port = FreePort(), fcgi = FreePort();
            Url = "http://127.0.0.1:" + port;
            string nginx = Path.Combine(Root, "nginx");
            Directory.CreateDirectory(nginx);
            // Every nginx path (pid, log and temp folders) points inside the root. daemon off
            // keeps nginx in the foreground as the started process, and the config empties
            // PATH_INFO and builds SCRIPT_FILENAME from the site root.
            File.WriteAllText(Path.Combine(nginx, "nginx.conf"),
                "daemon off; master_process off; pid " + nginx + "/nginx.pid; error_log " + nginx + "/error.log; events {}\n" +
                "http { access_log off; client_body_temp_path " + nginx + "/body; fastcgi_temp_path " + nginx + "/fcgi;\n" +
                "proxy_temp_path " + nginx + "/proxy; uwsgi_temp_path " + nginx + "/uwsgi; scgi_temp_path " + nginx + "/scgi;\n" +
                "server { listen 127.0.0.1:" + port + "; root " + web + "; location / { fastcgi_pass 127.0.0.1:" + fcgi + ";\n" +
                "include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO \"\"; fastcgi_param SCRIPT_FILENAME $document_root$fastcgi_script_name; } } }\n");

            processes = new[]
            {
                Start("/usr/bin/python3", "-m aiosmtpd -n -l " + smtp + ":25 -c aiosmtpd.handlers.Mailbox " + MailFolder),
                Start("fastcgi-mono-server4", "/socket=tcp:127.0.0.1:" + fcgi + " /applications=/:" + web + " /root=" + web),
                Start("nginx", "-c " + Path.Combine(nginx, "nginx.conf")),
            };
            // The first request compiles the site's markup, which takes a while.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    // While the servers start, exceptions are swallowed and the request is retried
                    // once a second, up to 120 tries. The sign-in button btnEntrar marks a page
                    // that has finished compiling.
                    if (new Browser(this).Get("/AppPaginas/Home/Home.aspx").Contains("btnEntrar")) return;
                }
                catch (Exception) { }
                Thread.Sleep(1000);
            }
            throw new InvalidOperationException("the site did not start");
        }

        /// <summary>Runs a statement on the site's database and returns what sqlite3 prints (columns joined by '|').</summary>
        public string Sql(string statement)
        {
            // Trim drops sqlite3's trailing newline, so one row reads as 4|1|00303 and two rows as
            // 4\n7.
            return Run("sqlite3", Path.Combine(Root, "site", "App_Data", "Onco.db"), statement).Trim();
        }

        /// <summary>Runs the action while the database refuses each statement (INSERT, UPDATE or DELETE) of that kind on the table.</summary>
        public void Recusando(string comando, string tabela, Action acao)
        {
            // The trigger has a fixed name, so only one refusal can be active at a time. finally
            // drops the trigger even when the action throws, which leaves the table usable for
            // later tests.
            Sql("CREATE TRIGGER recusa BEFORE " + comando + " ON " + tabela + " BEGIN SELECT RAISE(ABORT, 'banco indisponivel'); END;");
            try { acao(); }
            finally { Sql("DROP TRIGGER recusa;"); }
        }

        private static string Run(string file, string args, string input)
        {
            // args is quoted as a single argument, the database path; the statement goes on
            // standard input.
            ProcessStartInfo info = new ProcessStartInfo(file, "\"" + args + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(input);
                // Closing the input sends end-of-file, so sqlite3 runs the script and exits.
                // Output is read to the end before WaitForExit so that a full pipe cannot stall
                // the child.
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static Process Start(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // MONO_IOMAP=all makes Mono ignore case and backslashes in file paths; it is set on
            // every process started here.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(info);
            // Both streams are drained asynchronously into empty handlers, so a long-running
            // server never blocks on a full pipe.
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port. The listener stops at once so the
            // server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Copy(string from, string to)
        {
            // Paths containing a separator followed by obj are skipped. Directories are made
            // before files, so each File.Copy has its folder, and .db files are left out because
            // the constructor builds a fresh database.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories).Where(d => !d.Contains(Path.DirectorySeparatorChar + "obj")))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories).Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar) && !f.EndsWith(".db")))
                File.Copy(file, file.Replace(from, to));
        }

        public void Dispose()
        {
            foreach (Process p in processes)
            {
                // Errors are ignored so that one dead process stops neither the other kills nor
                // the folder deletion.
                try { p.Kill(); p.WaitForExit(5000); } catch (Exception) { }
            }
            try { Directory.Delete(Root, true); } catch (Exception) { }
        }
    }

    /// <summary>
    /// xUnit creates one Site for all classes in the site collection, runs those classes one after
    /// another and disposes the Site after the last; this is why tests restore the rows they
    /// change.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
