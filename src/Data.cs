/*
 * Holds the data shapes exchanged with a REST service and the helpers that build its requests. The
 * data shapes cover share records, device details and share download counts. PARAMS collects
 * name/value pairs in insertion order. It renders them as a query string or as one of several
 * hand-built JSON object bodies, which differ only in which keys get quoted values. STR_URL joins
 * a file path and a PARAMS query onto a versioned REST prefix. The body methods need AddParam to
 * have run first, because the list is created lazily there.
 */
using System;
using System.Collections.Generic;


namespace SoldeMex
{
		public class shareList
		{
			public string shareId { get; set; }
			public int shareType { get; set; }
			public long expireTime { get; set; }
			public long createTime { get; set; }
			public string linkUrl { get; set; }
			public string linkPassword { get; set; }
			public int browseNumber { get; set; }
			public int downloadNumber { get; set; }
			public string shareTitle { get; set; }
			public string shareUrl { get; set; }
			public int shareFolder { get; set; }
			public long shareUpdateTime { get; set; }
			public int shareSize { get; set; }
			public int livePhoto { get; set; }
			public long currentTime { get; set; }
		}

		public class Deviceinfolist
		{
			public string product_model { get; set; }
			public string serial_number { get; set; }
			public string rcode { get; set; }
			public string mac { get; set; }
			public string wlanmac { get; set; }
			public string AP_mac { get; set; }
			public string mem_type { get; set; }
			public long mem_size { get; set; }
			public string version { get; set; }
			public string versionID { get; set; }
			public string Cooperative { get; set; }
			public string version_code { get; set; }
			public string board_type { get; set; }
			public diskinfo disk_info { get; set; }
		}
		public class diskinfo
		{
				public string model { get; set; }
				public string version { get; set; }
		}

		/// <summary>
		/// Response wrapper pairing a time value with the list of share records.
		/// </summary>
		public class ShareBackData
		{
			public long currentTime { get; set; }
			public List<shareList> shareRecordList { get; set; }
		}

		public class shareResultBack
		{
			public string code { get; set; }
			public string sessionid { get; set; }
			public string link { get; set; }
			public string linkPassword { get; set; }

		}

		public class sharedownload
		{
			public string shareId { get; set; }
			public int downloadNumber { get; set; }
		}

		/// <summary>
		/// Unlike shareResultBack, code here is an int, so the two shapes cannot share a
		/// deserializer target for that field.
		/// </summary>
		public class sharedownloadnumlist
		{
			public int code { get; set; }
			public string msg { get; set; }
			public int shareLinkNumber { get; set; }
			public List<sharedownload> shareLinkDownloadCountList { get; set; }
		}


		/// <summary>
		/// Being a struct, a copy taken before the first AddParam gets its own list later, while a
		/// copy taken afterwards shares the same list reference.
		/// </summary>
		public struct PARAMS
		{
			public struct PARAM
			{
				public string strParam;
				public string strValue;
				public PARAM(string str = "")
				{
					strParam = "";
					strValue = "";
				}
			}
			/// <summary>
			/// Stays null until the first AddParam, and Clear empties it without discarding the
			/// instance.
			/// </summary>
			public List<PARAM> listParams;
			public void AddParam(string strParam, string strValue)
			{
				PARAM param = new PARAM();
				param.strParam = strParam;
				param.strValue = strValue;
				if (listParams == null)
				{
					listParams = new List<PARAM>();
				}
				listParams.Add(param);
			}
			/// <summary>
			///  拼接url参数
			/// </summary>
			/// <returns></returns>
			public string getStringParams()
			{
				string strRet = "";
				int nCount = 0;
				if (listParams == null)
				{
					return strRet;
				}
				// A null or empty value ends the string at that point, keeping any separator
				// already added. For a=1, b="", c=3 the result is "a=1&".
				foreach (PARAM itr in listParams)
				{
					//首位不加&
					if (nCount != 0) strRet += "&";
					if (string.IsNullOrEmpty(itr.strValue))
					{
						return strRet;
					}
					//参数变化 例： strValue = 2017&03 
					string strRep_value = itr.strValue.Replace("&", "%26");
					strRep_value = strRep_value.Replace("#", "%23");
					strRep_value = strRep_value.Replace("+", "%2B");
					strRet = strRet + itr.strParam + "=" + strRep_value;
					nCount++;
				}
				return strRet;
			}
			/// <summary>
			///  拼接body
			/// </summary>
			/// <returns></returns>
			public string getStringBody()
			{
				string strRet = "{";
				int nCount = 0;
				// Assumes AddParam has been called, since a null listParams makes this loop throw.
				// Every value is wrapped in quotes with no escaping, so a=1, b=x gives
				// {"a":"1","b":"x"}.
				foreach (PARAM itr in listParams)
				{
					if (nCount != 0)
					{
						strRet += ",";
					}
					strRet += "\"";
					strRet += itr.strParam;
					strRet += "\":";
					strRet += "\"";
					strRet += itr.strValue;
					strRet += "\"";
					nCount++;
				}
				strRet += "}";
				return strRet;

			}
			/// <summary>
			///  获取服务器列表版本信息拼接body执行
			/// </summary>
			/// <returns></returns>
			public string getStringBody2()
			{
				string strRet = "{";
				int nCount = 0;
				foreach (PARAM itr in listParams)
				{
					if (nCount != 0)
					{
						strRet += ",";
					}
					strRet += "\"";
					strRet += itr.strParam;
					strRet += "\":";
					// Only the listed keys get quoted values, and all others are written raw, so
					// callers must supply valid JSON literals such as numbers. For deviceSn=S1 and
					// count=5 the result is {"deviceSn":"S1","count":5}.
					switch (itr.strParam)
					{
						case "deviceSn":
						case "localAccount":
						case "shareTitle":
						case "shareUrl":
						case "accessToken":
						case "album_id":
							strRet += "\"";
							break;
					}
					strRet += itr.strValue;
					switch (itr.strParam)
					{
						case "deviceSn":
						case "localAccount":
						case "shareTitle":
						case "shareUrl":
						case "accessToken":
						case "album_id":
							strRet += "\"";
							break;
					}
					nCount++;
				}
				strRet += "}";
				return strRet;
			}


			/// <summary>
			///  根目录及GPS清除上传请求
			/// </summary>
			/// <returns></returns>
			public string getStringBody1(bool islast)
			{
				string strRet = "{";
				int nCount = 0;
				foreach (PARAM itr in listParams)
				{
					if (nCount != 0)
					{
						strRet += ",";
					}
					strRet += "\"";
					strRet += itr.strParam;
					strRet += "\":";
					// Same quoting rule as getStringBody2, with "path" added to the quoted keys.
					switch (itr.strParam)
					{
						case "deviceSn":
						case "localAccount":
						case "shareTitle":
						case "shareUrl":
						case "accessToken":
						case "album_id":
						case "path":
							strRet += "\"";
							break;
					}
					strRet += itr.strValue;
					switch (itr.strParam)
					{
						case "deviceSn":
						case "localAccount":
						case "shareTitle":
						case "shareUrl":
						case "accessToken":
						case "album_id":
						case "path":
							strRet += "\"";
							break;
					}
					nCount++;
				}
				// A trailing comma is added unless this is the last object, so several calls can
				// be concatenated into a comma-separated list of objects.
				if (islast == false)
				{
					strRet += "},";
				}
				else
				{
					strRet += "}";
				}

				return strRet;
			}

		  

			/// <summary>
			///  获取推流出口专用
			/// </summary>
			/// <returns></returns>
			public string getStringBody_Getserver()
			{
				string strRet = "{";
				int nCount = 0;
				foreach (PARAM itr in listParams)
				{
					if (nCount != 0)
					{
						strRet += ",";
					}
					strRet += "\"";
					strRet += itr.strParam;
					strRet += "\":";
					// Quotes a different key set, for the stream-server request, and writes any
					// other key raw.
					switch (itr.strParam)
					{
						case "sourceModel":
						case "sourceVersion":
						case "sourceId":
						case "sessionId":
						case "msgId":
						case "accessToken":
							strRet += "\"";
							break;
					}
					strRet += itr.strValue;
					switch (itr.strParam)
					{
						case "sourceModel":
						case "sourceVersion":
						case "sourceId":
						case "sessionId":
						case "msgId":
						case "accessToken":
							strRet += "\"";
							break;
					}
					nCount++;
				}
				strRet += "}";
				return strRet;
			}

			/// <summary>
			///  清理参数
			/// </summary>
			public void Clear()
			{
				if (listParams == null) return;
				listParams.Clear();
			}


		}

		/// <summary>
		/// OSS系列接口结构体
		/// </summary>
		public struct STR_URL
		{
			const string strREST = "rest";
			const string strVer10 = "1.0";
			const string strVer11 = "1.1";
			public string strFile;
			public PARAMS urlparams;
			/// <summary>
			/// Versions 1 and 0 give "rest/1.1/" or "rest/1.0/" plus file, "?" and the query. A "?"
			/// is still appended when the query is empty.
			/// </summary>
			public string GetUrl(int nVer = 1)
			{
				string strRet = "";
				if (1 == nVer)
				{
					strRet = "rest/1.1/" + strFile + "?" + urlparams.getStringParams();
				}
				else if (0 == nVer)
				{
					strRet = "rest/1.0/" + strFile + "?" + urlparams.getStringParams();
				}
				else if (2 == nVer)
				{
					// The log path carries no query parameters.
					strRet = "log/" + strFile;
				}
				else
				{
					// Any other version yields the 1.1 path with "/" and "?" percent-encoded, for
					// example "rest%2F1.1%2Fx%3Fa=1" when the file is x and the query is a=1. The
					// query itself is not re-encoded.
					strRet = "rest%2F1.1%2F" + strFile + "%3F" + urlparams.getStringParams();
				}
				return strRet;
			}
			public void Clear()
			{
				urlparams.Clear();
			}
		}
		/// <summary>
		/// Extends WorkCmd with a file identifier, a 64-bit length and a DorderixTask reference.
		/// </summary>
		public class FileCmd:WorkCmd
		{
			public int nFileID;
			public long nFileLength;
			public DorderixTask task;
		}
}
