using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
namespace VelteRio.Library
{
	/// <summary>
	/// Posts to a web server and returns the page. In XML mode the parameters are sent as the
	/// "a=b&amp;c=d" text given; in FORM mode the fields of ListValueForm are sent as a
	/// multipart form, and the list is emptied for the next form.
	/// </summary>
	public class ChttpConnectionPostForm
	{
		public enum CONTENTTYPE
		{
			XML,
			FORM
		}
		public enum TYPEINPUT
		{
			HIDDEN,
			TEXTAREA
		}
		public struct STValueForm
		{
			public string m_stgName;
			public string m_stgValue;
			public TYPEINPUT m_eType;
		}
		private HttpWebRequest m_httpWebRequest = null;
		private HttpWebResponse m_httpWebResponse = null;
		private ArrayList m_arrListValueForm = new ArrayList();
		private CONTENTTYPE m_eContentType = CONTENTTYPE.XML;
		public ChttpConnectionPostForm()
		{
		}
		protected HttpWebRequest Request
		{
			get
			{
				return m_httpWebRequest;
			}
		}
		protected HttpWebResponse Response
		{
			get
			{
				return m_httpWebResponse;
			}
		}
		public ArrayList ListValueForm
		{
			get
			{
				return m_arrListValueForm;
			}
		}
		public CONTENTTYPE ContentType
		{
			get
			{
				return m_eContentType;
			}
			set
			{
				m_eContentType = value;
			}
		}
		/// <summary>
		/// Called once the request is made and before it is sent, to add the cookies.
		/// </summary>
		protected virtual void AddCookieValue()
		{
		}
		/// <summary>
		/// Called once the response has arrived, to read the cookies.
		/// </summary>
		protected virtual void GetCookieValue()
		{
		}
		public string PostRequest(string stgUrl,string stgParam)
		{
			byte[] byteData;
			m_httpWebRequest = (HttpWebRequest)WebRequest.Create(stgUrl);
			m_httpWebRequest.Method = "POST";
			if(m_eContentType == CONTENTTYPE.FORM)
			{
				string stgBoundary = "----------" + DateTime.Now.Ticks.ToString("x");
				m_httpWebRequest.ContentType = "multipart/form-data; boundary=" + stgBoundary;
				byteData = Encoding.UTF8.GetBytes(CreateFormData(stgBoundary));
				m_arrListValueForm.Clear();
			}
			else
			{
				m_httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				byteData = Encoding.UTF8.GetBytes(stgParam);
			}
			AddCookieValue();
			m_httpWebRequest.ContentLength = byteData.Length;
			using(Stream streamRequest = m_httpWebRequest.GetRequestStream())
			{
				streamRequest.Write(byteData,0,byteData.Length);
			}
			m_httpWebResponse = (HttpWebResponse)m_httpWebRequest.GetResponse();
			try
			{
				GetCookieValue();
				using(StreamReader streamReader = new StreamReader(m_httpWebResponse.GetResponseStream(),Encoding.UTF8))
				{
					return streamReader.ReadToEnd();
				}
			}
			finally
			{
				m_httpWebResponse.Close();
			}
		}
		private string CreateFormData(string stgBoundary)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach(STValueForm stValueForm in m_arrListValueForm)
			{
				stringBuilder.Append("--" + stgBoundary + "\r\n");
				stringBuilder.Append("Content-Disposition: form-data; name=\"" + stValueForm.m_stgName + "\"\r\n\r\n");
				stringBuilder.Append(stValueForm.m_stgValue + "\r\n");
			}
			stringBuilder.Append("--" + stgBoundary + "--\r\n");
			return stringBuilder.ToString();
		}
	}
}
