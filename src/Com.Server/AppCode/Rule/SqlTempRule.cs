using System;

namespace Com.Server.AppCode.Rule
{
    public class SqlTempRule
    {
        public static void InitialSqlTemp() { throw new NotImplementedException(); }
    }
}
