using System;
using System.Net;
using System.Text;

namespace Com.Server.AppCode.Common
{
    public class WebHttpOperator
    {
        /// <summary>
        /// 下载网址的内容；失败时返回空字符串
        /// </summary>
        public static string WebClientForDownload(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url);
                }
            }
            catch (WebException ex)
            {
                CFileLog.ExceptionToLog("WebClientForDownload " + url + " : " + ex.Message);
                // Only a WebException is caught; "" means failure, so callers cannot tell it from
                // an empty page.
                return "";
            }
        }
    }
}
