/*
 * Lists, searches, adds and deletes SMS records and updates their send status, each call passing a
 * fixed column list to SmsServerDAO. The static pagesize and page are shared by every instance and
 * set the paging of GetSmsList and GetSmsListSearch.
 */
using System.Data;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;

namespace Com.TELMEBEX.AppCode.Sms
{
    public class SmsServer : BusinessRule
    {
        /// <summary>
        /// Static and not assigned here, so it starts as null, unlike the empty-string Tid of
        /// EmailSendService.
        /// </summary>
        public static string Tid;
        public static int pagesize = 28;
        public static int page = 1;

        public DataTable GetSmsList(int flag)
        {
            string strcol = "Tid,Cust,Sender,Content,Sendtime,SendStatus";

            DataTable dtSms = new SmsServerDAO().GetSmsList(strcol, pagesize,page,flag);
            return dtSms;
        }

        public DataTable GetSmsListSearch(string vwhere,int flag)
        {
            string strcol = "Tid,Cust,Sender,Content,Sendtime,SendStatus";

            DataTable dtSms = new SmsServerDAO().GetSmsListSearch(strcol,vwhere, pagesize, page, flag);
            return dtSms;
        }

        public DataTable GetSmsListInfo(string tid)
        {
            string strcol = "Tid,Cust,Sender,Content,CusMobile,SenderMobile,Sendtime,SendStatus";

            DataTable dtSms = new SmsServerDAO().GetSmsListInfo(tid, strcol);
            return dtSms;
        }

        public bool AddSms(SmsEntity smsEntity)
        {
            return new SmsServerDAO().AddSms(smsEntity);
        }

        public bool DelSms(string vwhere)
        {
            return new SmsServerDAO().DelSms( vwhere);
        }

        public DataTable GetSendSmsList()
        {
            // Uses the full column set without paging; which rows are returned is left to the DAO.
            string strcol = "Tid,Cust,Sender,Content,CusMobile,SenderMobile,Sendtime,SendStatus";

            DataTable dtSms = new SmsServerDAO().GetSendSmsList(strcol);
            return dtSms;
        }

        public bool UpdateSendStatic(string sendstatic, string tid)
        {
            return new SmsServerDAO().UpdateSendStatic(sendstatic,tid);
        }
    }
}
