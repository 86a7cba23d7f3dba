using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace Onco.Tests
{
    /// <summary>
    /// Uses the site as a browser does: keeps the session cookie, and posts a page back with its
    /// hidden fields (view state, event validation), the fields given, and the button pressed or
    /// the __EVENTTARGET and __EVENTARGUMENT that a link or grid command sends.
    /// </summary>
    public class Browser
    {
        private readonly Site site;
        private readonly HttpClient client;
        public CookieContainer Cookies { get; } = new CookieContainer();
        public HttpResponseMessage Response { get; private set; }
        public string Html { get; private set; }
        public string Path { get; private set; }

        public Browser(Site site)
        {
            this.site = site;
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies });
        }

        /// <summary>Gets a page; without referrer, as from a typed address or a bookmark.</summary>
        public string Get(string path, bool referrer = true)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, site.Url + path), referrer);
        }

        /// <summary>
        /// Posts the current page back. Field names may be given by their ID's end ("txtLogin").
        /// With a file (FileUpload ID, file name, text) the form goes as multipart/form-data.
        /// </summary>
        public string Post(IDictionary<string, string> fields = null, string button = null, string target = "", string argument = "", (string id, string name, string text)? file = null)
        {
            Dictionary<string, string> form = Form(fields, button, target, argument);
            if (file != null)
                return Upload(file.Value.id, file.Value.name, Encoding.UTF8.GetBytes(file.Value.text), form);
            return Send(new HttpRequestMessage(HttpMethod.Post, Response.RequestMessage.RequestUri) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>Posts the current page back with a click on the image button (ID end) given.</summary>
        public string ClickImage(string id)
        {
            return Post(new Dictionary<string, string> { { Name(id) + ".x", "1" }, { Name(id) + ".y", "1" } });
        }

        /// <summary>Posts the current page back as multipart/form-data with a file in the file field (ID end) given.</summary>
        public string Upload(string fileField, string fileName, byte[] content, string button)
        {
            return Upload(fileField, fileName, content, Form(null, button, "", ""));
        }

        private string Upload(string fileField, string fileName, byte[] content, Dictionary<string, string> fields)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in fields)
                form.Add(new StringContent(field.Value), "\"" + field.Key + "\"");
            form.Add(new ByteArrayContent(content), "\"" + Name(fileField) + "\"", "\"" + fileName + "\"");
            return Send(new HttpRequestMessage(HttpMethod.Post, Response.RequestMessage.RequestUri) { Content = form });
        }

        private Dictionary<string, string> Form(IDictionary<string, string> fields, string button, string target, string argument)
        {
            Dictionary<string, string> form = Inputs("hidden").ToDictionary(i => i.Key, i => i.Value);
            form["__EVENTTARGET"] = target == "" ? "" : Name(target);
            form["__EVENTARGUMENT"] = argument;
            foreach (KeyValuePair<string, string> field in fields ?? new Dictionary<string, string>())
                form[Name(field.Key)] = field.Value;
            if (button != null)
                form[Name(button)] = Inputs("submit").FirstOrDefault(i => i.Key == Name(button)).Value ?? "";
            return form;
        }

        /// <summary>The full name of the form field whose name ends with the given ID.</summary>
        public string Name(string id)
        {
            return Regex.Matches(Html, "name=\"([^\"]*)\"|__doPostBack\\(&#39;([^&]*)&#39;").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value)
                .FirstOrDefault(n => n == id || n.EndsWith("$" + id)) ?? id;
        }

        private IEnumerable<KeyValuePair<string, string>> Inputs(string type)
        {
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"" + type + "\"[^>]*>"))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]*)\""), value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                if (name.Success)
                    yield return new KeyValuePair<string, string>(name.Groups[1].Value, WebUtility.HtmlDecode(value.Groups[1].Value));
            }
        }

        private string Send(HttpRequestMessage request, bool referrer = true)
        {
            // As a browser does, each request names the page it was made from.
            if (referrer)
                request.Headers.Referrer = Response?.RequestMessage.RequestUri;
            Response = client.SendAsync(request).Result;
            Html = Response.Content.ReadAsStringAsync().Result;
            Path = Response.RequestMessage.RequestUri.AbsolutePath;
            return Html;
        }

        /// <summary>Signs in through Home's form.</summary>
        public Browser SignIn(string login, string senha)
        {
            Get("/AppPaginas/Home/Home.aspx");
            Post(new Dictionary<string, string> { { "txtLogin", login }, { "txtSenha", senha } }, "btnEntrar");
            return this;
        }
    }
}
