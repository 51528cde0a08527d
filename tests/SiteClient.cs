/*
 * Drives the site over HTTP the way a browser would, and gives direct access to its PostgreSQL
 * database for preparing and checking rows. Send is the only place a request is made: it remembers
 * the final URL and HTML, then rebuilds the posted form from that page with ReadForm. Set, Tick
 * and Attach change that form state, and Click, ClickImage, Change and ChangeTick post a copy of
 * it with the extra keys that say which control acted. Field, Set and the other name-based calls
 * need fields and Html, which only Send fills, so a client must load a page (as OpenReport does)
 * before anything else. Database opens a new connection for each call and binds values as numbered
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;

namespace Enterprise.Tests
{
    /// <summary>
    /// Drives the running site as a browser does: keeps the session cookie, reads the returned
    /// page's form (hidden fields, text boxes, ticked boxes, chosen options) and posts it back with
    /// the changed inputs and the clicked control.
    /// </summary>
    public class SiteClient
    {
        /// <summary>
        /// Setting ENTERPRISE_URL overrides this local default address for the first GET.
        /// </summary>
        public static readonly string Root = Environment.GetEnvironmentVariable("ENTERPRISE_URL") ?? "http://127.0.0.1:8080/Default.aspx";
        /// <summary>
        /// One container shared by every request, so the session cookie from the first response
        /// goes with each postback.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// The final address after any redirects; every postback goes here, not to Root.
        /// </summary>
        private string url;
        /// <summary>
        /// Name-to-value pairs a browser would post; replaced on every response, so changes made
        /// with Set or Tick last only until the next Send.
        /// </summary>
        private Dictionary<string, string> fields;
        /// <summary>
        /// Uploads waiting for the next post; Send clears them once that body is written.
        /// </summary>
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public string Html { get; private set; }

        /// <summary>Signs in through the start page, which goes on to the report page.</summary>
        public static SiteClient OpenReport()
        {
            SiteClient client = new SiteClient();
            client.Send(Root, null);
            return client;
        }

        /// <summary>The value of the named field, or null when the page doesn't post it.</summary>
        public string Field(string name)
        {
            string value;
            return fields.TryGetValue(Name(name), out value) ? value : null;
        }

        public SiteClient Set(string name, string value)
        {
            fields[Name(name)] = value;
            return this;
        }

        public SiteClient Tick(string name, bool ticked)
        {
            // If no such input exists, box.Value is empty, Attribute finds nothing and the ticked
            // value falls back to "on".
            Match box = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(Name(name)) + "\"[^>]*>");
            if (ticked)
                fields[Name(name)] = Attribute(box.Value, "value") ?? "on";
            else
                fields.Remove(Name(name));
            return this;
        }

        public SiteClient Attach(string name, byte[] content)
        {
            files[Name(name)] = content;
            return this;
        }

        /// <summary>Ticks the tree's node with this text (a sub-header as "Parent/Child").</summary>
        public SiteClient TickNode(string path, bool ticked = true)
        {
            // A path not in the tree throws KeyNotFoundException from the dictionary lookup.
            return Tick(TreeNodes()[path], ticked);
        }

        /// <summary>Node paths of the field tree, each with whether its box is ticked.</summary>
        public Dictionary<string, bool> Tree()
        {
            // A box counts as ticked only when its name is in fields, because ReadForm keeps only
            // checked boxes.
            return TreeNodes().ToDictionary(node => node.Key, node => fields.ContainsKey(node.Value));
        }

        /// <summary>The tree's check boxes by node path; the box's name ends with the node's index path, as "2_0".</summary>
        private Dictionary<string, string> TreeNodes()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            Dictionary<string, string> boxes = new Dictionary<string, string>();
            foreach (Match node in Regex.Matches(Html, "<input name=\"(?<box>[^\"]*treeview_spreadfields_cs_(?<index>[0-9_]+))\"[^>]*>\\s*<a [^>]*>(?<text>[^<]*)</a>"))
            {
                string index = node.Groups["index"].Value;
                int parent = index.LastIndexOf('_');
                // The parent's text must already be recorded, so parents have to come before
                // children in the HTML; for example index "2_0" finds parent "2", and if that node
                // reads "Parent" the path becomes "Parent/Child".
                texts[index] = (parent < 0 ? "" : texts[index.Substring(0, parent)] + "/") + node.Groups["text"].Value;
                // If two nodes have the same path, the later box replaces the earlier one.
                boxes[texts[index]] = node.Groups["box"].Value;
            }
            return boxes;
        }

        public SiteClient Click(string button)
        {
            // Copying keeps the button entry out of fields; the button's name in the post is what
            // tells the server it was pressed.
            Dictionary<string, string> posted = new Dictionary<string, string>(fields);
            posted[Name(button)] = "clicked";
            return Send(url, posted);
        }

        public SiteClient ClickImage(string button)
        {
            Dictionary<string, string> posted = new Dictionary<string, string>(fields);
            // Image buttons post click coordinates as name.x and name.y, so any point, here 5,5,
            // stands for a click.
            posted[Name(button) + ".x"] = "5";
            posted[Name(button) + ".y"] = "5";
            return Send(url, posted);
        }

        /// <summary>Posts back as an auto-postback control does after the named field changed.</summary>
        public SiteClient Change(string name, string value)
        {
            Set(name, value);
            return Raise(name);
        }

        public SiteClient ChangeTick(string name, bool ticked)
        {
            Tick(name, ticked);
            return Raise(name);
        }

        private SiteClient Raise(string name)
        {
            Dictionary<string, string> posted = new Dictionary<string, string>(fields);
            // These are the ASP.NET postback fields that auto-postback script fills in; the server
            // raises the change event for the control named here.
            posted["__EVENTTARGET"] = Name(name);
            posted["__EVENTARGUMENT"] = "";
            return Send(url, posted);
        }

        /// <summary>The texts of a drop-down list's options.</summary>
        public List<string> Options(string name)
        {
            // When no select matches, Groups[1] is empty and an empty list comes back.
            Match select = Regex.Match(Html, "<select[^>]*name=\"" + Regex.Escape(Name(name)) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            return Regex.Matches(select.Groups[1].Value, "<option[^>]*>([^<]*)</option>").Cast<Match>().Select(o => HttpUtility.HtmlDecode(o.Groups[1].Value)).ToList();
        }

        /// <summary>The inner HTML the print wrote into contentDiv.</summary>
        public string PrintedHtml()
        {
            // The lazy capture stops at the first div close followed by two more div closes.
            Match div = Regex.Match(Html, "<div id=\"[^\"]*contentDiv\"[^>]*>(.*?)</div>\\s*</div>\\s*</div>", RegexOptions.Singleline);
            return div.Success ? div.Groups[1].Value : null;
        }

        public string Label(string id)
        {
            // The id is placed in the pattern as given and must end the span's id; the capture
            // stops at the first closing span.
            Match label = Regex.Match(Html, "<span id=\"[^\"]*" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline);
            return label.Success ? label.Groups[1].Value : null;
        }

        /// <summary>The full name of the form field whose name ends with the given one.</summary>
        private string Name(string name)
        {
            // A name already in the form is used unchanged. Otherwise the first name attribute
            // ending in "$" plus the short name wins, so "Print" resolves to "a$b$Print". If
            // nothing matches, the name is returned as given.
            if (fields.ContainsKey(name))
                return name;
            MatchCollection named = Regex.Matches(Html, "name=\"([^\"]*[$]" + Regex.Escape(name) + ")\"");
            return named.Count > 0 ? named[0].Groups[1].Value : name;
        }

        private SiteClient Send(string target, Dictionary<string, string> posted)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(target);
            request.CookieContainer = cookies;
            // A null posted means a plain GET, as in OpenReport.
            if (posted != null)
            {
                string boundary = "----form" + Guid.NewGuid().ToString("N");
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                using (Stream body = request.GetRequestStream())
                {
                    foreach (KeyValuePair<string, string> field in posted)
                        Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
                    foreach (KeyValuePair<string, byte[]> file in files)
                    {
                        // Every attachment is labelled header.png with type image/png, whatever
                        // its bytes are.
                        Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key + "\"; filename=\"header.png\"\r\nContent-Type: image/png\r\n\r\n");
                        body.Write(file.Value, 0, file.Value.Length);
                        Write(body, "\r\n");
                    }
                    Write(body, "--" + boundary + "--\r\n");
                }
                // Cleared right after the body is written, before the response is read.
                files.Clear();
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                url = response.ResponseUri.ToString();
                Html = reader.ReadToEnd();
            }
            // Rebuilt from the new page, so any Set not yet posted is dropped.
            fields = ReadForm(Html);
            return this;
        }

        private static void Write(Stream body, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            body.Write(bytes, 0, bytes.Length);
        }

        /// <summary>What a browser would post for the page's form, before any button.</summary>
        private static Dictionary<string, string> ReadForm(string html)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                // Unnamed or disabled inputs, and submit, image and file inputs, are left out;
                // buttons are added only by the click methods.
                if (name == null || input.Value.Contains("disabled=\"disabled\"") || type == "submit" || type == "image" || type == "file")
                    continue;
                // Unchecked boxes and radios are not posted at all.
                if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked=\"checked\""))
                    continue;
                // A checked box without a value posts "on", and other inputs without a value post
                // "".
                form[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                if (select.Value.Contains("disabled=\"disabled\""))
                    continue;
                MatchCollection options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>");
                // Takes the selected option, or else the first one; a list with no options is not
                // posted. A chosen option without a value attribute stores null.
                Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Value.Contains("selected=\"selected\"")) ?? options.Cast<Match>().FirstOrDefault();
                if (chosen != null)
                    form[select.Groups[1].Value] = Attribute(chosen.Value, "value");
            }
            return form;
        }

        private static string Attribute(string tag, string name)
        {
            // Only double-quoted attributes preceded by whitespace are found; the value is
            // HTML-decoded.
            Match attribute = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return attribute.Success ? HttpUtility.HtmlDecode(attribute.Groups[1].Value) : null;
        }
    }

    /// <summary>The site's database, for setting up and checking the rows the controls read and write.</summary>
    public static class Database
    {
        /// <summary>
        /// A fixed local server on port 55432 with no password in the string.
        /// </summary>
        private const string ConnectionString = "Host=127.0.0.1;Port=55432;Database=enterprise;Username=postgres";

        /// <summary>
        /// Returns the affected-row count reported by ExecuteNonQuery.
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand command = Command(connection, sql, values))
                return command.ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand command = Command(connection, sql, values))
                return command.ExecuteScalar();
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            connection.Open();
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            // Values are bound in order as p0, p1 and so on, so for example Execute("delete from t
            // where id = @p0", 3) binds 3 to p0.
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i]);
            return command;
        }
    }
}
