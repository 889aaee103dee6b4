using System;
using System.Windows.Forms;


using Com.TELMEBEX.AppCode.Common;


namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 软件设置对象
    /// </summary>
    public class SoftSetupService
    {
        /// <summary> 用于保存当前系统分区编号 </summary>
        public static string no = "0";

        #region 软件设置对象

        /// <summary>
        /// 获取软件初始化配置
        /// </summary>
        /// <returns></returns>
        public SoftSetupEntity GetConfig_SoftSetup(string BaseNo)
        {
            string _Config_Path = "SoftSetup.config";
            if (FileRule.FileExistEnable(PubShare.AppPath, _Config_Path))
            {
                SoftSetupEntity _SoftSetupEntity = new SoftSetupEntity();
                try
                {
                    //初始化对象
                    TELMEBEX.AppCode.Common.XmlRule objXmlRule = new TELMEBEX.AppCode.Common.XmlRule("/" + _Config_Path);
                    //获取配置　
                    _SoftSetupEntity.No = BaseNo;
                    _SoftSetupEntity.Title = Base64.DecodeBase64(objXmlRule.getXmlNodeValue(string.Format("Config/Base{0}/title",BaseNo)));
                    _SoftSetupEntity.Logo = Base64.DecodeBase64(objXmlRule.getXmlNodeValue(string.Format("Config/Base{0}/logo", BaseNo)));
                    _SoftSetupEntity.Local = Base64.DecodeBase64(objXmlRule.getXmlNodeValue(string.Format("Config/Base{0}/local", BaseNo)));
                    //释放对象
                    objXmlRule = null;
                    return _SoftSetupEntity;
                }
                catch (Exception ex)
                {
                    return null;
                }
                finally
                {
                    _SoftSetupEntity = null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 保存软件初始化配置
        /// </summary>
        /// <param name="softSetupEntity"></param>
        public void Save_SoftSetup(SoftSetupEntity softSetupEntity)
        {
            string strFilePath = "SoftSetup.config";
            if (FileRule.FileExistEnable(PubShare.AppPath, strFilePath))
            {
                string logoName = "appimg" +softSetupEntity.No+ ".gif";
                string strLogoPath = softSetupEntity.Logo;
                string strLogoPath_new =string.Format("{0}/App/{1}", PubShare.AppPath, logoName);
                FileRule.CopyFileTo(strLogoPath, strLogoPath_new);
                softSetupEntity.Logo = logoName;
                SetConfig_SoftSetup(softSetupEntity);
            }
        }

        /// <summary>
        /// 删除软件初始化配置
        /// </summary>
        public void DeleteConfig_SoftSetup(string No)
        {
            string _Config_Path = "SoftSetup.config";
            if (FileRule.FileExistEnable(PubShare.AppPath, _Config_Path))
            {
                XmlOperator objXmlOperator =new XmlOperator(PubShare.AppPath + "/" + _Config_Path);
                //删除配置　
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/title",No), "");
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/logo",No), "");
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/local",No), "");
                objXmlOperator.SaveXmlDocument();
                //释放对象
                objXmlOperator = null;
            }
        }


        /// <summary>
        /// 设置软件初始化配置
        /// </summary>
        /// <param name="softSetupEntity"></param>
        private void SetConfig_SoftSetup(SoftSetupEntity softSetupEntity)
        {
            string _Config_Path = "SoftSetup.config";
            if (FileRule.FileExistEnable(PubShare.AppPath, _Config_Path))
            {
                XmlOperator objXmlOperator = new XmlOperator(PubShare.AppPath + "/" + _Config_Path);
                //保存配置　
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/title",softSetupEntity.No), Base64.EncodeBase64(softSetupEntity.Title));
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/logo",softSetupEntity.No), Base64.EncodeBase64(softSetupEntity.Logo));
                objXmlOperator.SetXmlNodeValue(string.Format("Config/Base{0}/local",softSetupEntity.No), Base64.EncodeBase64(softSetupEntity.Local));
                objXmlOperator.SaveXmlDocument();
                //释放对象
                objXmlOperator = null;
            }
        }

        #endregion

    }
}
