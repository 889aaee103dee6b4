using System;
using System.Data;

namespace Com.Server.AppCode.Rule
{
    public class BusinessRule
    {
        public static int RecordCount = 0;
        public string Function { get; set; }
        public string JsonData { get; set; }
        public string JsonCondition { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }

        public DataTable SearchList() { throw new NotImplementedException(); }
        public int ExecuteDatabase() { throw new NotImplementedException(); }
        public string ObjectToJson(object obj) { throw new NotImplementedException(); }
        public string GetInfo(string field, string table, string where) { throw new NotImplementedException(); }
    }
}
