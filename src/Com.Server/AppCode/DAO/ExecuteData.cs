using System;

namespace Com.Server.AppCode.DAO
{
    public class ExecuteData
    {
        public static string dbconnect = "";
        public static void Open(string dataFile) { throw new NotImplementedException(); }
    }
}
