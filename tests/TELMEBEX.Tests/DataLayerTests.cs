using System.Collections.Generic;
using System.Data;
using Com.DataScript.Properties;
using Com.Server.AppCode.Rule;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.User;
using Xunit;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// The data layer (function codes on the SQLite database), through the services as the program calls them.
    /// </summary>
    public class DataLayerTests
    {
        /// <summary>
        /// A fresh database each test, since the services keep table, user and page in statics.
        /// </summary>
        public DataLayerTests()
        {
            TestSupport.FreshDatabase();
            PubShare.dtable = "t_kh_cf";
            PubShare.UserName = "zhang";
        }

        private static List<ColumnEntity> Values(string cf01, string cf02)
        {
            return new List<ColumnEntity>
            {
                new ColumnEntity { ColumnName = "CF01", ColumnValue = cf01 },
                new ColumnEntity { ColumnName = "CF02", ColumnValue = cf02 },
            };
        }

        [Fact]
        public void ModuleRowAddedUpdatedListedPagedAndDeleted()
        {
            NewService service = new NewService();
            for (int i = 1; i <= 20; i++)
            {
                // The third argument is stored as the row's remark.
                Assert.True(service.SaveData_NewEntity(Values("客户" + i, "A"), "t_kh_cf", "备注" + i, "add"));
            }

            // 第二页：18 行一页，共 20 行
            NewService.pageflag = 1;
            WinControl.page = 2;
            // With pageflag 1, GetList returns page WinControl.page and resets recordCount to the
            // full match count.
            DataTable page2 = new NewService().GetList("t_kh_cf", "tid,username,regdate,CF01,CF02", "1=1");
            Assert.Equal(2, page2.Rows.Count);
            Assert.Equal(20, WinControl.recordCount);
            Assert.Equal("客户19", page2.Rows[0]["CF01"]);
            Assert.Equal("zhang", page2.Rows[0]["username"]);

            // 修改第 3 行：清空 CF01，CF02 不在表单上（不传）保持原值
            NewService.Tid = "3";
            List<ColumnEntity> edit = new List<ColumnEntity> { new ColumnEntity { ColumnName = "CF01", ColumnValue = "" } };
            // Fields not passed (CF02 here) keep their values. The remark is replaced.
            Assert.True(new NewService().SaveData_NewEntity(edit, "t_kh_cf", "改过", "update"));
            DataTable row = new NewService().GetList("t_kh_cf", "tid,mainkey,remark,CF01,CF02", "tid=3");
            Assert.Equal(1, WinControl.recordCount);
            Assert.Equal("改过", row.Rows[0]["remark"]);
            Assert.Equal("", row.Rows[0]["CF01"]);
            Assert.Equal("A", row.Rows[0]["CF02"]);
            Assert.NotEqual("", row.Rows[0]["mainkey"].ToString());

            // FormAddPatch 的 Access 日期条件
            string from = System.DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
            string to = System.DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            // Access-style #date# literals are accepted by the SQLite data layer. The window runs
            // from 5 minutes ago to midnight tomorrow, so it covers all 20 rows just saved.
            string cond = string.Format("(regdate between #{0}# and #{1}#) and username='{2}'", from, to, "zhang");
            Assert.Equal(20, new NewService().GetList("t_kh_cf", "tid", cond).Rows.Count);

            Assert.True(new NewService().DeleteInfo("tid=3", "t_kh_cf"));
            Assert.Equal(0, new NewService().GetList("t_kh_cf", "tid", "tid=3").Rows.Count);
            Assert.Equal(19, new NewService().GetList("t_kh_cf", "tid", "1=1").Rows.Count);
        }

        [Fact]
        public void FieldAddedAndListed()
        {
            PubShare.dtable = "t_qzn_db1";
            // The new field takes the slot named in the static mapfieldNew.
            ColumnService.mapfieldNew = "CF01";
            ColumnEntity column = new ColumnEntity
            {
                ColumnName = "订单号", ColumnValue = "", SearchEnable = "1", InputEnable = "1", Status = "1", Threads = "0", Styleid = "normaltext",
            };
            ColumnService service = new ColumnService();
            Assert.True(service.AddColumn(column));
            Assert.False(service.AddColumn(column));   // 同名类目不再添加

            DataTable list = new ColumnService().GetColumnList("");
            Assert.Equal(1, list.Rows.Count);
            Assert.Equal("订单号", list.Rows[0]["columnName"]);
            Assert.Equal("CF01", list.Rows[0]["mapfield"]);
            Assert.Equal("1", list.Rows[0]["inputenable"].ToString());
            Assert.Single(list.Select("searchEnable=1"));
            Assert.Equal("订单号", new ColumnService().GetColumnName("CF01", "t_qzn_db1"));
            // The fixed columns come first, then the field slots in use.
            Assert.Equal("tid,memberid,username,mainkey,seeid,remark,regdate,datasys,CF01", new NewService().GetAllFields());

            column.Tid = list.Rows[0]["tid"].ToString();
            Assert.True(service.UpdateColumnAll(column));
            // UpdateColumnAll fills Mapfield on the entity it is given.
            Assert.Equal("CF01", column.Mapfield);
        }

        [Fact]
        public void ModuleTakenFromFreeSlotsAndGivenBack()
        {
            NewService newService = new NewService();
            // GetNewName with no argument gives the first free module and also sets
            // PubShare.dtable to its table.
            Assert.Equal("新模块1", newService.GetNewName());
            Assert.Equal("t_qzn_db1", PubShare.dtable);

            // FormNewName 新增
            SysParamEntity entity = new SysParamEntity { MEMBERID = PubShare.Memberid, PARAMNAME = PubShare.dtable, PARAMVALUE = "1", REMARK = "订单", PARAMGROUP = SystemEnum.Param_DefineList };
            SysParamService service = new SysParamService();
            Assert.True(service.UpdateModelParam(PubShare.dtable, entity));
            Assert.True(service.UpdateSystemName(PubShare.dtable, SystemEnum.Param_DefineList, entity));
            Assert.Equal("订单", newService.GetNewName("t_qzn_db1"));
            DataTable modules = newService.GetNewNameList(SystemEnum.Param_DefineList, "1");
            Assert.Equal(new[] { "t_kh_cf", "t_qzn_db1" }, new[] { modules.Rows[0]["paramname"], modules.Rows[1]["paramname"] });
            // Once t_qzn_db1 is named, the next free slot is the second one.
            Assert.Equal("新模块2", newService.GetNewName());

            // tabpageName 隐藏
            Assert.True(service.UpdateStatusParam("field:'status',fvalue:'True'", "t_qzn_db1"));
            Assert.True(System.Convert.ToBoolean(newService.GetMainTabNameList("t_qzn_db1").Rows[0]["status"].ToString()));

            // 模块里有数据和类目，删除模块后清空，槽位回到最前
            PubShare.dtable = "t_qzn_db1";
            ColumnService.mapfieldNew = "CF01";
            Assert.True(new ColumnService().AddColumn(new ColumnEntity { ColumnName = "订单号", ColumnValue = "", SearchEnable = "0", InputEnable = "0", Status = "1", Threads = "0", Styleid = "normaltext" }));
            Assert.True(newService.SaveData_NewEntity(Values("x", "y"), "t_qzn_db1", "", "add"));
            SysParamEntity del = new SysParamEntity { MEMBERID = PubShare.Memberid, PARAMNAME = "t_qzn_db1", PARAMVALUE = "1", REMARK = "新模块1" };
            Assert.True(service.DelModel("t_qzn_db1", del));
            // Deleting the module drops its name, fields, rows and tab, so slot 1 is free again.
            Assert.Null(newService.GetNewName("t_qzn_db1"));
            Assert.Equal("新模块1", newService.GetNewName());
            Assert.Equal(0, new ColumnService().GetColumnList("datatable='t_qzn_db1'").Rows.Count);
            Assert.Equal("0", new BusinessRule().GetInfo("count(1) as counts", "t_qzn_db1", ""));
            Assert.Equal(0, newService.GetMainTabNameList("t_qzn_db1").Rows.Count);

            // Addparam 编号：缓存里该组最后一行的值加一
            TestSupport.Exec("update t_kh_sysparam set paramvalue='7' where tid=(select max(tid) from t_kh_sysparam where paramgroup='104')");
            // The cache is dropped so GetParamList reloads it after the direct update. Addparam
            // numbers from the cached group's last row: 7 + 1 = 8.
            SysParamService.dtSysParam = null;
            service.GetParamList(SystemEnum.Param_NoUseModel);
            SysParamEntity added = new SysParamEntity { PARAMGROUP = SystemEnum.Param_NoUseModel, PARAMNAME = "t_qzn_db23" };
            TestSupport.AnswerMessageBoxes("OK", () => service.Addparam(added));
            // Dropped again so the static cache holds nothing from this test.
            SysParamService.dtSysParam = null;
            Assert.Equal("8", added.PARAMVALUE);
        }

        [Fact]
        public void GetInfoReturnsFirstValueOrEmpty()
        {
            BusinessRule rule = new BusinessRule();
            Assert.Equal("admin", rule.GetInfo("CF01", "t_qzn_db22", "CF01='admin'"));
            Assert.Equal("", rule.GetInfo("CF01", "t_qzn_db22", "CF01='wrong'"));
            // A fresh database has 21 parameters in group 104.
            Assert.Equal("21", rule.GetInfo("count(1) as counts", "t_kh_sysparam", "paramgroup=" + SystemEnum.Param_NoUseModel));
            Assert.Equal("", new UserService().GetNick());
        }

        [Fact]
        public void FailingStatementGivesMinusOneAndEmptyList()
        {
            NewService service = new NewService();
            Assert.False(service.DeleteInfo("nosuch=1", "t_kh_cf"));
            // A statement naming a missing column fails: ExecuteDatabase gives -1, GetList gives
            // an empty table with recordCount 0, and GetInfo gives "". Nothing throws.
            Assert.Equal(-1, new BusinessRule { Function = "KH0704", JsonData = "{'vtable':'t_kh_cf'}", JsonCondition = "{'vwhere':\"nosuch=1\"}" }.ExecuteDatabase());
            DataTable dt = service.GetList("t_kh_cf", "nosuch", "1=1");
            Assert.NotNull(dt);
            Assert.Equal(0, dt.Rows.Count);
            Assert.Equal(0, WinControl.recordCount);
            Assert.Equal("", new BusinessRule().GetInfo("nosuch", "t_kh_cf", ""));
        }
    }
}
