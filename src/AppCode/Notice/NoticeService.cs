/*
 * Passes notice reads and writes straight to NoticeDAO; the list query is limited by the vwhere
 * filter to rows with Send and Del equal to '0' that belong to the current user.
 */
using System.Data;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;
using Com.Server.AppCode.Login;

using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.NewSys;

namespace Com.TELMEBEX.AppCode.Notice
{
    public class NoticeService : BusinessRule
    {
        public static string noticeContent = "";
        /// <summary>
        /// Built on each use from UserInfo.currUser, the user logged in now.
        /// </summary>
        public static string vwhere => "Send='0' and Del='0' and CUSERName='" + UserInfo.currUser + "'";

        public DataTable GetNoticeList()
        {
            // The column list is fixed, while vwhere is rebuilt on this call, so a change of user
            // applies from the next read.
            string strcol = "Tid,Tname,ntitle,ncontent,nstar,del,tm,udate,submanpice,createDate,createMan,send,jstag";
            return new NoticeDAO().GetNoticeList(strcol,vwhere);
        }

        public bool AddNotice(NoticeEntity noticeEntity)
        {
            return new NoticeDAO().AddNotice(noticeEntity);
        }
        /// <summary>
        /// This vwhere parameter hides the static vwhere inside the method, so the caller's
        /// condition, not the user filter, goes to the DAO.
        /// </summary>
        public bool AddNotice2(string noticecontent, string datestr, string vwhere)
        {
            return new NoticeDAO().AddNotice2(noticecontent,datestr,vwhere);
        }
        public bool AddNotice1(string datestr, string columnname, string mapfield)
        {
            return new NoticeDAO().AddNotice1(datestr, columnname, mapfield);
        }

        public bool deleteNotice(string vwhere)
        {
            return new NoticeDAO().deleteNotice(vwhere);
        }

        public NoticeEntity getNoticeInfo(string tid)
        {
            return new NoticeDAO().getNoticeInfo(tid);
        }
        public bool updateNoticeInfo(NoticeEntity objNoticeEntity, string tid)
        {
            return new NoticeDAO().updateNoticeInfo(objNoticeEntity,tid);
        }
    }
}
