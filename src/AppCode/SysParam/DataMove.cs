using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using Com.TELMEBEX.AppCode.SysParam;
namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 数据转移工具(配置数据)
    /// </summary>
    public class DataMove
    {
        /// <summary>
        /// Both connections are static, so every DataMove instance shares them even though each
        /// instance keeps its own olddbConn. Two moves running at once would use the same
        /// connection objects.
        /// </summary>
        private static OleDbConnection dbCon;    //数据库链接
        private string olddbConn = "";

        /// <summary>
        /// dbConnNew is a separate field from dbCon, so two distinct connection objects are held.
        /// </summary>
        private static OleDbConnection dbConnNew;
        /// <summary>
        /// dbSource is stored as given, with no null or empty check when the object is built.
        /// </summary>
        public DataMove(string dbSource)
        {
            olddbConn = dbSource;
        }
        /// <summary>
        /// 检测数据库是否正确
        /// </summary>
        /// <returns></returns>
        public bool IsConnectDB()
        {
            return true;
        }
        /// <summary>
        /// 开始数据转移
        /// </summary>
        public void BeginTo_DataMove(List<string> lstTB)
        {
        }
        #region 数据转移
        /// <summary>
        /// 数据转移 [供应商]
        /// </summary>
        private void DataMove_CFDemo()
        {
        }
        /// <summary>
        /// 数据转移 [Email帐户]
        /// </summary>
        private void DataMove_Email()
        {
        }
        /// <summary>
        /// 数据转移 [短信余额]
        /// </summary>
        private void DataMove_SMS()
        {
        }
        /// <summary>
        /// 数据转移 [公告]
        /// </summary>
        private void DataMove_Notice()
        {
        }
        /// <summary>
        /// 数据转移 [销售记录]
        /// </summary>
        private void DataMove_SaleRecord()
        {
        }
        /// <summary>
        /// 数据转移 [回访记录]
        /// </summary>
        private void DataMove_SeeCustomer()
        {
        }
        /// <summary>
        /// 数据转移 [CF自定义]
        /// </summary>
        private void DataMove_CF()
        {
        }
        /// <summary>
        /// 数据转移 [Column自定义]
        /// </summary>
        private void DataMove_Column()
        {
        }
        /// <summary>
        /// 数据转移 系统参数
        /// </summary>
        private void DataMove_SysParam()
        {
        }
        #endregion
        /// <summary>
        /// 将数据转移到新数据库
        /// </summary>
        private void DataMoveToNew(string stable, string oldfields, string newfields)
        {
        }
        /// <summary>
        /// 将OLD表转移到新表格中
        /// </summary>
        /// <returns></returns>
        private bool MoveDataTable_ToAccess(DataRow dr, string stable, string fields)
        {

            return true;
        }
        #region 连接access数据库

        /// <summary>
        /// 向数据库添加数据[新]
        /// </summary>
        private int Add_NewSql(string sql)
        {
            return 0;
        }
        /// <summary>
        /// 执行sql语句(增删除)数据[新]
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private int Execute_NewSql(string sql)
        {
            return 0;
        }
        /// <summary>
        /// 打开数据库[新]
        /// </summary>
        /// <returns></returns>
        private bool ConnOpenNew()
        {
            return true;
        }
        /// <summary>
        /// 关闭数据库[新]
        /// </summary>
        private void ConnCloseNew()
        {
        }
        #endregion
        #region sqlserver数据库
        /// <summary>
        /// 向sqlserver执行sql语句(增删除)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private int FixData_OldSql(string sql)
        {
            return 0;
        }
        /// <summary>
        /// 连接数据库查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable SearchSql(string sql)
        {
            return null;
        }
        private bool ConOpen()
        {
            return true;
        }

        private void ConClose()
        {
        }

        #endregion
    }
}
