/*
 * Holds one relationship record as a flat set of strings: a key, the owning system's id, a contact
 * id, free-text relation content, a remark, two reserved slots, fifty numbered cf values and a
 * qqstat value. Each member is reached through a get/set property over a private field, and with
 * no constructor every value starts as null until a caller sets it. Only two getters do work:
 * Remark and Otherthing rewrite their text on each read, while the stored field stays raw. No
 * property validates, parses or trims, so any format the cf values need has to be kept by whoever
 * fills or reads the object.
 */
using System;

namespace Com.TELMEBEX.AppCode.Customer
{
    public class CFEntity
    {
        /// <summary>
        /// Every field is a string, including those whose comments name flags, times or a date, so
        /// numeric or date handling happens outside this class and must cope with null, empty or
        /// non-numeric text.
        /// </summary>
        private string tid;//唯一键
        private string memberid;//母系统ID
        private string seeid;//联系人
        private string otherthing;//构建关系的其他内容
        private string remark;//备注
        private string mainkey;//保留项 mainkey
        private string username;//保留项 username
        private string cf01;    //代表关系程度
        private string cf02;    //SHIPBA
        private string cf03;    //CQFLAG
        private string cf04;    //WLFLAG
        private string cf05;    //ZLFLAG
        private string cf06;    //HTFLAG
        private string cf07;    //SPFLAG
        private string cf08;    //JSFLAG
        private string cf09;    //SVFLAG
        private string cf10;    //QQT
        private string cf11;    //AL
        private string cf12;    //YL
        private string cf13;    //CFORSEE
        private string cf14;    //WHY
        private string cf15;    //FV
        private string cf16;    //GV
        private string cf17;    //HV
        private string cf18;    //SHIPCQA
        private string cf19;    //CQTIMES
        private string cf20;    //SHIPCQY
        private string cf21;    //CQTIMESY
        private string cf22;    //SHIPWLA
        private string cf23;    //WLTIMES
        private string cf24;    //SHIPWLY
        private string cf25;    //WLTIMES
        private string cf26;    //SHIPZLA
        private string cf27;    //ZLTIMES
        private string cf28;    //SHIPZLY
        private string cf29;    //ZLTIMESY
        private string cf30;    //SHIPHTA
        private string cf31;    //HTTIMES
        private string cf32;    //SHIPHTY
        private string cf33;    //HTTIMESY
        private string cf34;    //SHIPSPA
        private string cf35;    //SPTIMES
        private string cf36;    //SHIPSPY
        private string cf37;    //SPTIMESY
        private string cf38;    //SHIPJSA
        private string cf39;    //JSTIMES
        private string cf40;    //SHIPJSY
        private string cf41;    //JSTIMESY
        private string cf42;    //SHIPSVA
        private string cf43;    //SVTIMES
        private string cf44;    //SHIPSVY
        private string cf45;    //SVTIMESY
        private string cf46;    //SHIPQQT
        private string cf47;    //QQTTIMES
        private string cf48;    //SHIPQQTY
        private string cf49;    //QQTTIMESY
        private string cf50;    //签证日
        private string qqstat;    //签证特征
        /// <summary>
        /// 签证特征
        /// </summary>
        public string Qqstat
        {
            get { return qqstat; }
            set { qqstat = value; }
        }
        /// <summary>
        /// 签证日
        /// </summary>
        public string Cf50
        {
            get { return cf50; }
            set { cf50 = value; }
        }
        /// <summary>
        /// Mainkey and Username are plain pass-throughs; nothing in this class fills them, so they
        /// stay null unless a caller sets them.
        /// </summary>
        public string Mainkey
        {
            get { return mainkey; }
            set { mainkey = value; }
        }
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// Remark converts on read rather than on write: the setter keeps the text exactly as
        /// given, and the getter returns a converted copy.
        /// </summary>
        public string Remark
        {
            // Null and empty remarks are returned unchanged; otherwise each full-width colon
            // becomes an ASCII colon, e.g. a stored "电话：123" reads back as "电话:123". Reading a
            // value and setting it back therefore stores the converted form, so a round trip
            // through the property does not keep full-width colons.
            get { return (remark == null || remark.Length <= 0) ? remark : remark.Replace("：", ":"); }
            set { remark = value; }
        }
        /// <summary>
        /// Nothing here checks that Tid is set or unique; two entities can carry the same key
        /// without any error from this class.
        /// </summary>
        public string Tid
        {
            get { return tid; }
            set { tid = value; }
        }
        /// <summary>
        /// Memberid and Seeid are stored as given with no trimming, so code that compares them must
        /// match the exact text a caller put in.
        /// </summary>
        public string Memberid
        {
            get { return memberid; }
            set { memberid = value; }
        }
        public string Seeid
        {
            get { return seeid; }
            set { seeid = value; }
        }
        /// <summary>
        /// Otherthing, like Remark, converts only in the getter; assigning the property stores the
        /// raw string.
        /// </summary>
        public string Otherthing
        {
            // Each exact lower-case "<br>" becomes a CR LF line break, e.g. "a<br>b" reads as
            // "a\r\nb"; string.Replace is case-sensitive, so "<BR>" or "<br/>" pass through
            // untouched. Null and empty values come back as they are, and writing the read value
            // back stores real line breaks instead of the tags.
            get { return (otherthing == null || otherthing.Length <= 0) ? otherthing : otherthing.Replace("<br>", "\r\n"); }
            set { otherthing = value; }
        }

        /// <summary>
        /// Cf01 through Cf49 are identical pass-throughs with no conversion, so each getter returns
        /// exactly the last value set, including null or empty.
        /// </summary>
        public string Cf01
        {
            get { return cf01; }
            set { cf01 = value; }
        }

        public string Cf02
        {
            get { return cf02; }
            set { cf02 = value; }
        }

        public string Cf03
        {
            get { return cf03; }
            set { cf03 = value; }
        }

        public string Cf04
        {
            get { return cf04; }
            set { cf04 = value; }
        }

        public string Cf05
        {
            get { return cf05; }
            set { cf05 = value; }
        }

        public string Cf06
        {
            get { return cf06; }
            set { cf06 = value; }
        }

        public string Cf07
        {
            get { return cf07; }
            set { cf07 = value; }
        }

        public string Cf08
        {
            get { return cf08; }
            set { cf08 = value; }
        }

        public string Cf09
        {
            get { return cf09; }
            set { cf09 = value; }
        }

        public string Cf10
        {
            get { return cf10; }
            set { cf10 = value; }
        }

        public string Cf11
        {
            get { return cf11; }
            set { cf11 = value; }
        }

        public string Cf12
        {
            get { return cf12; }
            set { cf12 = value; }
        }

        public string Cf13
        {
            get { return cf13; }
            set { cf13 = value; }
        }

        public string Cf14
        {
            get { return cf14; }
            set { cf14 = value; }
        }

        public string Cf15
        {
            get { return cf15; }
            set { cf15 = value; }
        }

        public string Cf16
        {
            get { return cf16; }
            set { cf16 = value; }
        }

        public string Cf17
        {
            get { return cf17; }
            set { cf17 = value; }
        }

        /// <summary>
        /// From Cf18 to Cf49 the field comments come in runs of four, but the properties share no
        /// logic, so keeping related values consistent with each other is left entirely to callers.
        /// </summary>
        public string Cf18
        {
            get { return cf18; }
            set { cf18 = value; }
        }

        public string Cf19
        {
            get { return cf19; }
            set { cf19 = value; }
        }

        public string Cf20
        {
            get { return cf20; }
            set { cf20 = value; }
        }

        public string Cf21
        {
            get { return cf21; }
            set { cf21 = value; }
        }

        public string Cf22
        {
            get { return cf22; }
            set { cf22 = value; }
        }

        public string Cf23
        {
            get { return cf23; }
            set { cf23 = value; }
        }

        public string Cf24
        {
            get { return cf24; }
            set { cf24 = value; }
        }

        public string Cf25
        {
            get { return cf25; }
            set { cf25 = value; }
        }

        public string Cf26
        {
            get { return cf26; }
            set { cf26 = value; }
        }

        public string Cf27
        {
            get { return cf27; }
            set { cf27 = value; }
        }

        public string Cf28
        {
            get { return cf28; }
            set { cf28 = value; }
        }

        public string Cf29
        {
            get { return cf29; }
            set { cf29 = value; }
        }

        public string Cf30
        {
            get { return cf30; }
            set { cf30 = value; }
        }

        public string Cf31
        {
            get { return cf31; }
            set { cf31 = value; }
        }

        public string Cf32
        {
            get { return cf32; }
            set { cf32 = value; }
        }

        public string Cf33
        {
            get { return cf33; }
            set { cf33 = value; }
        }

        public string Cf34
        {
            get { return cf34; }
            set { cf34 = value; }
        }

        public string Cf35
        {
            get { return cf35; }
            set { cf35 = value; }
        }

        public string Cf36
        {
            get { return cf36; }
            set { cf36 = value; }
        }

        public string Cf37
        {
            get { return cf37; }
            set { cf37 = value; }
        }

        public string Cf38
        {
            get { return cf38; }
            set { cf38 = value; }
        }

        public string Cf39
        {
            get { return cf39; }
            set { cf39 = value; }
        }

        public string Cf40
        {
            get { return cf40; }
            set { cf40 = value; }
        }

        public string Cf41
        {
            get { return cf41; }
            set { cf41 = value; }
        }

        public string Cf42
        {
            get { return cf42; }
            set { cf42 = value; }
        }

        public string Cf43
        {
            get { return cf43; }
            set { cf43 = value; }
        }

        public string Cf44
        {
            get { return cf44; }
            set { cf44 = value; }
        }

        public string Cf45
        {
            get { return cf45; }
            set { cf45 = value; }
        }

        public string Cf46
        {
            get { return cf46; }
            set { cf46 = value; }
        }

        public string Cf47
        {
            get { return cf47; }
            set { cf47 = value; }
        }

        public string Cf48
        {
            get { return cf48; }
            set { cf48 = value; }
        }

        public string Cf49
        {
            get { return cf49; }
            set { cf49 = value; }
        }
    }
}
