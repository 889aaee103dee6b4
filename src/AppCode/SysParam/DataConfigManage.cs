using System.Data;
using System.Windows.Forms;
using GemBox.ExcelLite;
using System.Data.OleDb;

namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// This class has its own static dbConnNew, a different field from DataMove.dbConnNew even
    /// though both share the name.
    /// </summary>
    public class DataConfigManage
    {
        /// <summary>
        /// Static, so this one connection is shared by every DataConfigManage instance and every
        /// thread rather than owned by one object.
        /// </summary>
        private static OleDbConnection dbConnNew;
        #region 导入配置
        public void ImportConfig(string files)
        {
        }
        #endregion
        #region 导出配置
        /// <summary>
        /// 导出自定义表格配置数据执行方法
        /// </summary>
        /// <param name="define_table"></param>
        public void SaveConfig_Column_DB(string define_table)
        {
        }
        /// <summary>
        /// 导出自定义供应商配置数据
        /// </summary>
        public void SaveConfig_Column_CF()
        {
        }

        /// <summary>
        /// 保存配置列
        /// </summary>
        /// <param name="sTable">那个表格下的配置数据</param>
        /// <param name="sFields">表格中的那些配置列</param>
        /// <param name="sCondition">表格的服务条件</param>
        private void SaveConfigData(string sTable, string sFields, string sCondition)
        {
        } 
        /// <summary>
        /// 清除数据
        /// </summary>
        /// <param name="stable">执行的表格</param>
        /// <param name="condition">执行的条件</param>
        private void ClearConfigData(string stable, string condition)
        {
        }
        /// <summary>
        /// 将数据转移到Xml
        /// </summary>
        private void ConfigToFile(DataRow dr, string stable, string fields)
        {

        }
        /// <summary>
        /// 将xml数据写入文件
        /// </summary>
        /// <param name="msgdata"></param>
        private void WriteToConfig(string msgdata)
        {
        }
        #endregion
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
        /// 执行sql语句(查询)数据[新]
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable Search_NewSql(string sql)
        {
            return null;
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
    }
}
