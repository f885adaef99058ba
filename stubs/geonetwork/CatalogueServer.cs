// Stands in for the GeoNetwork opensource 2.x catalogue server that VelteRio.Interop.GeoNetwork
// talks to: its services under /geonetwork/srv/en/ (user.login, user.logout, main.search,
// metadata.show, metadata.edit, metadata.create.form, metadata.create, metadata.insert,
// metadata.update.finish, metadata.category.form, metadata.category), answered with the pages
// and forms that the client reads. Users, groups, categories and iso19115 records are kept in
// memory; the session is the JSESSIONID cookie. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace GeoNetworkServer
{
	public class CatalogueServer
	{
		public const string ServicePath = "/geonetwork/srv/en/";
		public const int TemplateId = 2;

		private class Record
		{
			public int Id;
			public int Group;
			public int Version;
			public string Schema;
			public string Xml;
			public bool IsTemplate;
			public HashSet<int> Categories = new HashSet<int>();
		}

		private readonly Dictionary<string, string> m_users = new Dictionary<string, string>();
		private readonly SortedDictionary<int, string> m_groups = new SortedDictionary<int, string>();
		private readonly SortedDictionary<int, string> m_categories = new SortedDictionary<int, string>();
		private readonly SortedDictionary<int, Record> m_records = new SortedDictionary<int, Record>();
		// Session id -> logged-in user name ("" when not logged in).
		private readonly Dictionary<string, string> m_sessions = new Dictionary<string, string>();
		private int m_nextId = TemplateId + 1;
		private int m_nextSession = 1;
		private readonly HttpListener m_listener = new HttpListener();
		private Thread m_thread;

		public CatalogueServer(int port)
		{
			Url = "http://127.0.0.1:" + port;
			m_listener.Prefixes.Add(Url + "/");
			m_users["admin"] = "admin";
			m_groups[2] = "sample";
			m_groups[3] = "cartography";
			m_categories[1] = "maps";
			m_categories[2] = "datasets";
			m_categories[3] = "photo";
			// The client creates each new record from template 2.
			m_records[TemplateId] = new Record
			{
				Id = TemplateId, Group = 2, Version = 1, Schema = "iso19115", IsTemplate = true,
				Xml = "<Metadata><mdFileID></mdFileID><mdDateSt></mdDateSt><dataIdInfo><idCitation><resTitle></resTitle></idCitation><idAbs></idAbs></dataIdInfo></Metadata>"
			};
		}

		public string Url { get; private set; }

		public void AddUser(string name, string password)
		{
			m_users[name] = password;
		}

		public void Start()
		{
			m_listener.Start();
			m_thread = new Thread(Serve) { IsBackground = true };
			m_thread.Start();
		}

		public void Stop()
		{
			m_listener.Close();
			m_thread.Join(5000);
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch (Exception)
				{
					return; // listener closed
				}
				try
				{
					Handle(context);
				}
				catch (Exception error)
				{
					Send(context, 500, null, "<html><body><h2>Error</h2><p>" + Html(error.Message) + "</p></body></html>");
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			if (!path.StartsWith(ServicePath))
			{
				Send(context, 404, null, "<html><body>Not found</body></html>");
				return;
			}
			string service = path.Substring(ServicePath.Length);
			Dictionary<string, string> param = ReadParameters(request);

			string session = SessionOf(request.Headers["Cookie"]);
			string newCookie = null;
			if (session == null)
			{
				// The id is a running counter followed by the tick count in hex, so the ids follow
				// a sequence, whereas the servlet container that GeoNetwork runs in hands out
				// random session ids.
				session = "GN" + (m_nextSession++) + "X" + Environment.TickCount.ToString("x");
				m_sessions[session] = "";
				newCookie = "JSESSIONID=" + session + "; Path=/geonetwork";
			}

			string body;
			switch (service)
			{
				case "":
					body = "<h1>Catalogue</h1>";
					break;
				case "user.login":
					body = Login(session, Get(param, "username"), Get(param, "password"));
					break;
				case "user.logout":
					m_sessions[session] = "";
					body = "<p>Logged out</p>";
					break;
				case "main.search":
					body = Search(Get(param, "any"));
					break;
				case "metadata.show":
					body = Show(param);
					break;
				default:
					if (m_sessions[session] == "")
					{
						body = ErrorText("Operation not allowed: log in first");
						break;
					}
					body = Edit(service, param);
					break;
			}
			Send(context, body == null ? 404 : 200, newCookie, Page(session, body ?? ErrorText("Unknown service " + service)));
		}

		private string Edit(string service, Dictionary<string, string> param)
		{
			Record record;
			switch (service)
			{
				case "metadata.create.form":
					return CreateForm();
				case "metadata.create":
					record = FindRecord(Get(param, "id"));
					int group;
					if (record == null || !record.IsTemplate)
						return ErrorText("No such template");
					if (!int.TryParse(Get(param, "group"), out group) || !m_groups.ContainsKey(group))
						return ErrorText("No such group");
					return EditForm(Store(record.Xml, group, record.Schema));
				case "metadata.insert":
					return Insert(param);
				case "metadata.edit":
					record = FindRecord(Get(param, "id"));
					return record == null ? ErrorText("Metadata not found") : EditForm(record);
				case "metadata.update.finish":
					return Update(param);
				case "metadata.category.form":
					record = FindRecord(Get(param, "id"));
					return record == null ? ErrorText("Metadata not found") : CategoryForm(record);
				case "metadata.category":
					record = FindRecord(Get(param, "id"));
					if (record == null)
						return ErrorText("Metadata not found");
					record.Categories.Clear();
					foreach (int category in m_categories.Keys)
					{
						if (param.ContainsKey("_" + category))
							record.Categories.Add(category);
					}
					return CategoryForm(record);
			}
			return null;
		}

		private string Login(string session, string user, string password)
		{
			string known;
			if (user == null || !m_users.TryGetValue(user, out known) || known != password)
			{
				m_sessions[session] = "";
				return ErrorText("Login failed: wrong user name or password");
			}
			m_sessions[session] = user;
			return "<p>Welcome " + Html(user) + "</p>";
		}

		// Every word of the query must appear in the record's text; templates are not listed.
		private string Search(string any)
		{
			// Words are matched as substrings of the record's whole lowercased text, so a word
			// also matches inside longer words, unlike GeoNetwork's Lucene index, which matches
			// whole terms. Results are not limited by view privileges either: every record that is
			// not a template is listed to any session, logged in or not, where GeoNetwork shows a
			// record only to users allowed to view it.
			string[] words = (any ?? "").ToLowerInvariant().Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder page = new StringBuilder("<h1>Search results</h1>");
			foreach (Record record in m_records.Values)
			{
				if (record.IsTemplate)
					continue;
				XmlDocument document = Load(record.Xml);
				string text = document.DocumentElement.InnerText.ToLowerInvariant();
				bool found = true;
				foreach (string word in words)
					found &= text.Contains(word);
				if (!found)
					continue;
				page.Append("<table><tr><td><a href=\"" + ServicePath + "metadata.show?id=" + record.Id + "&currTab=simple\">"
					+ Html(Text(document, "resTitle")) + "</a></td></tr>");
				page.Append("<tr><td valign=\"top\" class=\"padded\">" + Html(Text(document, "idAbs")) + "</td></tr>");
				page.Append("<tr><td valign=\"top\" class=\"padded\">" + Html(Text(document, "keyword")) + "</td></tr></table>\n");
			}
			return page.ToString();
		}

		private string Show(Dictionary<string, string> param)
		{
			Record record = FindRecord(Get(param, "id"));
			if (record == null || record.IsTemplate)
				return ErrorText("Metadata not found");
			if (Get(param, "currTab") == "xml")
				return "<h1>Metadata " + record.Id + "</h1><pre>" + Html(record.Xml) + "</pre>";
			XmlDocument document = Load(record.Xml);
			return "<h1>" + Html(Text(document, "resTitle")) + "</h1><table>"
				+ "<tr><th>Abstract</th><td>" + Html(Text(document, "idAbs")) + "</td></tr>"
				+ "<tr><th>Keywords</th><td>" + Html(Text(document, "keyword")) + "</td></tr>"
				+ "<tr><th>Group</th><td>" + Html(m_groups[record.Group]) + "</td></tr>"
				+ "<tr><th>Version</th><td>" + record.Version + "</td></tr></table>";
		}

		private string CreateForm()
		{
			StringBuilder page = new StringBuilder("<form method=\"post\" action=\"" + ServicePath + "metadata.create\">");
			page.Append("<select name=\"id\">");
			foreach (Record record in m_records.Values)
			{
				if (record.IsTemplate)
					page.Append("<option value=\"" + record.Id + "\">Template " + record.Schema + "</option>");
			}
			page.Append("</select>\n<select name=\"group\">");
			foreach (KeyValuePair<int, string> group in m_groups)
				page.Append("<option value=\"" + group.Key + "\">" + Html(group.Value) + "</option>");
			page.Append("</select></form>");
			return page.ToString();
		}

		private string EditForm(Record record)
		{
			return "<form method=\"post\" action=\"" + ServicePath + "metadata.update.finish\">"
				+ "<input type=\"hidden\" name=\"id\" value=\"" + record.Id + "\">"
				+ "<input type=\"hidden\" name=\"version\" value=\"" + record.Version + "\">"
				+ "<textarea name=\"data\" rows=\"30\" cols=\"100\">" + Html(record.Xml) + "</textarea></form>";
		}

		private string CategoryForm(Record record)
		{
			StringBuilder page = new StringBuilder("<form method=\"post\" action=\"" + ServicePath + "metadata.category\">");
			page.Append("<input type=\"hidden\" name=\"id\" value=\"" + record.Id + "\"><table>");
			foreach (KeyValuePair<int, string> category in m_categories)
			{
				page.Append("<tr><td class=\"padded\">" + Html(category.Value) + "</td><td><input type=\"checkbox\" name=\"_"
					+ category.Key + "\"" + (record.Categories.Contains(category.Key) ? " checked" : "") + "></td></tr>");
			}
			page.Append("</table></form>");
			return page.ToString();
		}

		private string Insert(Dictionary<string, string> param)
		{
			int group;
			if (Get(param, "schema") != "iso19115")
				return ErrorText("Unknown schema");
			if (!int.TryParse(Get(param, "group"), out group) || !m_groups.ContainsKey(group))
				return ErrorText("No such group");
			string xml = Get(param, "data");
			if (Load(xml) == null)
				return ErrorText("The data is not XML");
			return "<p>Metadata " + Store(xml, group, "iso19115").Id + " inserted</p>";
		}

		// The version sent must be the stored one; each update gives a new version.
		private string Update(Dictionary<string, string> param)
		{
			Record record = FindRecord(Get(param, "id"));
			if (record == null)
				return ErrorText("Metadata not found");
			if (Get(param, "version") != record.Version.ToString())
				return ErrorText("The metadata was changed by someone else (version)");
			string xml = Get(param, "data");
			if (Load(xml) == null)
				return ErrorText("The data is not XML");
			record.Xml = xml;
			record.Version++;
			return "<p>Metadata " + record.Id + " updated</p>";
		}

		private Record Store(string xml, int group, string schema)
		{
			Record record = new Record { Id = m_nextId++, Group = group, Version = 1, Schema = schema, Xml = xml };
			m_records[record.Id] = record;
			return record;
		}

		private Record FindRecord(string id)
		{
			int number;
			Record record;
			return int.TryParse(id, out number) && m_records.TryGetValue(number, out record) ? record : null;
		}

		private static XmlDocument Load(string xml)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(xml ?? "");
				return document;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		private static string Text(XmlDocument document, string element)
		{
			List<string> values = new List<string>();
			foreach (XmlNode node in document.GetElementsByTagName(element))
				values.Add(node.InnerText);
			return string.Join(", ", values);
		}

		private string Page(string session, string body)
		{
			string user = m_sessions[session];
			string header = user == "" ? "" : "<div>" + Html(user) + " <a href=\"" + ServicePath + "user.logout\">Logout</a></div>";
			return "<html><head><title>GeoNetwork</title></head><body>" + header + body + "</body></html>";
		}

		private static string ErrorText(string message)
		{
			return "<h2>Error</h2><p>" + Html(message) + "</p>";
		}

		private static string Html(string text)
		{
			return WebUtility.HtmlEncode(text ?? "");
		}

		private static string Get(Dictionary<string, string> param, string name)
		{
			string value;
			return param.TryGetValue(name, out value) ? value : null;
		}

		private string SessionOf(string cookieHeader)
		{
			foreach (string part in (cookieHeader ?? "").Split(';', ','))
			{
				string cookie = part.Trim();
				if (cookie.StartsWith("JSESSIONID="))
				{
					string session = cookie.Substring("JSESSIONID=".Length);
					return m_sessions.ContainsKey(session) ? session : null;
				}
			}
			return null;
		}

		// Parameters come from the query string and from the body, either "a=b&c=d" or a
		// multipart form.
		private static Dictionary<string, string> ReadParameters(HttpListenerRequest request)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			AddPairs(param, request.Url.Query.TrimStart('?'));
			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();
			string contentType = request.ContentType ?? "";
			int boundaryAt = contentType.IndexOf("boundary=");
			if (contentType.StartsWith("multipart/form-data") && boundaryAt != -1)
			{
				string boundary = "--" + contentType.Substring(boundaryAt + "boundary=".Length).Trim('"');
				foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
				{
					int headerEnd = part.IndexOf("\r\n\r\n");
					int nameAt = part.IndexOf("name=\"");
					if (headerEnd == -1 || nameAt == -1 || nameAt > headerEnd)
						continue;
					nameAt += "name=\"".Length;
					string name = part.Substring(nameAt, part.IndexOf('"', nameAt) - nameAt);
					string value = part.Substring(headerEnd + 4);
					if (value.EndsWith("\r\n"))
						value = value.Substring(0, value.Length - 2);
					param[name] = value;
				}
			}
			else
			{
				AddPairs(param, body);
			}
			return param;
		}

		private static void AddPairs(Dictionary<string, string> param, string text)
		{
			foreach (string pair in text.Split('&'))
			{
				if (pair == "")
					continue;
				int equal = pair.IndexOf('=');
				string name = equal == -1 ? pair : pair.Substring(0, equal);
				string value = equal == -1 ? "" : pair.Substring(equal + 1);
				param[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
			}
		}

		private static void Send(HttpListenerContext context, int status, string cookie, string page)
		{
			byte[] data = Encoding.UTF8.GetBytes(page);
			HttpListenerResponse response = context.Response;
			response.StatusCode = status;
			response.ContentType = "text/html; charset=UTF-8";
			if (cookie != null)
				response.AddHeader("Set-Cookie", cookie);
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}
}
