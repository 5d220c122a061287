using System;
using System.IO;
using System.Net;
using System.Text;

namespace SoldeMex
{
    /// <summary>
    /// multipart/form-data POST of an UploadParameterType (the cloud's /log/upload). Returns the
    /// reply text, or null when the request failed so that the caller retries.
    /// </summary>
    public static class HttpUploadClient
    {
        public static string Execute(UploadParameterType param)
        {
            if (param == null || param.Url == null)
            {
                return null;
            }
            string boundary = "----SoldeMex" + DateTime.Now.Ticks.ToString("x");
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = WebRequestAPP.HttpUtility.CheckValidationResult;
                HttpWebRequest request = WebRequest.Create(param.Url.ToString()) as HttpWebRequest;
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Timeout = 30000;
                request.KeepAlive = false;

                using (MemoryStream body = new MemoryStream())
                {
                    foreach (var pair in param.PostParameters)
                    {
                        WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + pair.Key + "\"\r\n\r\n" + pair.Value + "\r\n");
                    }
                    if (param.UploadStream != null)
                    {
                        string fileName = string.IsNullOrEmpty(param.FileNameValue) ? "log.zip" : Path.GetFileName(param.FileNameValue.Replace('\\', '/'));
                        WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                        if (param.UploadStream.CanSeek)
                        {
                            param.UploadStream.Position = 0;
                        }
                        param.UploadStream.CopyTo(body);
                        WriteText(body, "\r\n");
                    }
                    WriteText(body, "--" + boundary + "--\r\n");

                    request.ContentLength = body.Length;
                    using (Stream reqStream = request.GetRequestStream())
                    {
                        body.Position = 0;
                        body.CopyTo(reqStream);
                    }
                }

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "upload to server failed: " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                return null;
            }
        }

        private static void WriteText(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
