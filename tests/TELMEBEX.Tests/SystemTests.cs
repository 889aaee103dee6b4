using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Com.DataScript;
using Com.Server.AppCode.Common.SercurityLib;
using Com.Server.AppCode.Rule;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.User;
using Com.TELMEBEX.Forms.Help;
using Xunit;

namespace TELMEBEX.Tests
{
    public class SystemTests
    {
        /// <summary>Runs action with a fresh database and puts the named settings files back afterwards.</summary>
        private static void KeepFiles(Action action, params string[] files)
        {
            TestSupport.FreshDatabase();
            Dictionary<string, byte[]> kept = files.ToDictionary(f => f, f => File.ReadAllBytes(Path.Combine(PubShare.AppPath, f)));
            try { action(); }
            finally
            {
                foreach (KeyValuePair<string, byte[]> k in kept) File.WriteAllBytes(Path.Combine(PubShare.AppPath, k.Key), k.Value);
                // A login sets PubShare.UserName, and later tests expect it to start as "".
                PubShare.UserName = "";
            }
        }

        private static UserEntity NewUser(string name, string pass)
        {
            UserEntity u = new UserEntity();
            u.UserName = name; u.UserPass = pass; u.Job = "经理"; u.Email = name + "@example.com"; u.Nick = "小" + name;
            return u;
        }

        /// <summary>
        /// Answers each message box with OK and returns the box texts, so an empty list means no
        /// box was shown.
        /// </summary>
        private static List<string> Ok(Action action) { return TestSupport.AnswerMessageBoxes("OK", action); }

        // ---- accounts ----

        [Fact]
        public void RegisterThenLoginRemembersUserInUserConfig()
        {
            KeepFiles(delegate
            {
                UserService us = new UserService();
                Assert.False(us.IsRegistUser());
                Assert.True(us.RegistUserInfo(NewUser("zhang", "pw1")));
                Assert.True(new UserService().IsRegistUser());
                // The table holds the MD5 of the password.
                Assert.Equal(MD5.HashString("pw1"), new BusinessRule().GetInfo("userpass", "t_kh_user", "username='zhang'"));

                UserEntity login = new UserEntity();
                login.UserName = "zhang"; login.UserPass = "pw1"; login.Tid = "1";
                Assert.Empty(Ok(delegate { Assert.True(new UserService().UserLogin(login)); }));
                Assert.Equal("zhang", PubShare.UserName);
                Assert.Equal("zhang", PubShare.GetUserConfig("Config/user/username"));
                // user.config holds the Base64 of the plain password, not the hash.
                Assert.Equal(Base64.EncodeBase64("pw1"), PubShare.GetUserConfig("Config/user/userpass"));
                // Tid "1" on the login is remembered as forget "1".
                Assert.Equal("1", PubShare.GetUserConfig("Config/user/forget"));
                Assert.Equal("小zhang", UserService.userEntity.Nick);
                Assert.Equal("zhang@example.com", UserService.userEntity.Email);
                Assert.Equal(Com.DataScript.Properties.SystemEnum.Memberid, UserService.userEntity.Memberid);
            }, "user.config");
        }

        [Fact]
        public void RegisteringTheSameNameAgainIsRefusedWithAWarning()
        {
            KeepFiles(delegate
            {
                new UserService().RegistUserInfo(NewUser("li", "a"));
                List<string> msgs = Ok(delegate { Assert.False(new UserService().RegistUserInfo(NewUser("li", "b"))); });
                Assert.Equal(new[] { "抱歉，账号信息设置失败！" }, msgs);
                // The refused second registration left the first password in place.
                Assert.Equal(MD5.HashString("a"), new BusinessRule().GetInfo("userpass", "t_kh_user", "username='li'"));
            });
        }

        [Fact]
        public void WrongPasswordIsRefusedAndNothingIsRemembered()
        {
            KeepFiles(delegate
            {
                new UserService().RegistUserInfo(NewUser("wang", "right"));
                byte[] before = File.ReadAllBytes(Path.Combine(PubShare.AppPath, "user.config"));
                UserEntity login = new UserEntity();
                login.UserName = "wang"; login.UserPass = "wrong";
                List<string> msgs = Ok(delegate { Assert.False(new UserService().UserLogin(login)); });
                Assert.Equal(new[] { "抱歉，登录失败！" }, msgs);
                Assert.Equal("", PubShare.UserName);
                // A byte-for-byte comparison shows that a failed login writes nothing to
                // user.config.
                Assert.Equal(before, File.ReadAllBytes(Path.Combine(PubShare.AppPath, "user.config")));
            }, "user.config");
        }

        private static void RegisterAndLogin(string name, string pass)
        {
            new UserService().RegistUserInfo(NewUser(name, pass));
            Ok(delegate { Assert.True(new UserService().UserLogin(NewUser(name, pass))); });
        }

        [Fact]
        public void UpdateAccountThenReadItNickAndNameByEmail()
        {
            KeepFiles(delegate
            {
                RegisterAndLogin("zhao", "p");
                // The password given here is not applied, so the read back below still shows the
                // MD5 of "p".
                UserEntity changed = NewUser("zhao", "ignored");
                changed.Email = "new@example.com"; changed.Nick = "老赵"; changed.Job = "会计";
                Assert.Equal(new[] { "恭喜您，账号信息修改成功！" }, Ok(delegate { Assert.True(new UserService().UpdateUserInfo(changed)); }));
                UserEntity read = new UserService().GetUserInfo();
                Assert.Equal(new[] { "zhao", "new@example.com", "老赵", "会计", MD5.HashString("p") },
                    new[] { read.UserName, read.Email, read.Nick, read.Job, read.UserPass });
                Assert.Equal("老赵", UserService.userEntity.Nick);
                Assert.Equal("老赵", new UserService().GetNick());
                Assert.Equal("zhao", new UserService().GetUserName("new@example.com"));
                // An unknown email gives "" rather than null.
                Assert.Equal("", new UserService().GetUserName("nobody@example.com"));

                // The update is keyed on PubShare.UserName, not on the entity's name, so an
                // unknown logged-in name fails.
                PubShare.UserName = "ghost";
                Assert.Equal(new[] { "抱歉，账号信息修改失败！" }, Ok(delegate { Assert.False(new UserService().UpdateUserInfo(changed)); }));
            }, "user.config");
        }

        [Fact]
        public void ChangePasswordWithBothOverloads()
        {
            KeepFiles(delegate
            {
                RegisterAndLogin("sun", "old");
                UserEntity u = new UserEntity();
                u.UserName = "sun"; u.UserPass = "new1";
                Assert.Equal(new[] { "恭喜您，密码修改成功！" }, Ok(delegate { Assert.True(new UserService().UpdateUserPass(u)); }));
                Assert.Equal(MD5.HashString("new1"), new BusinessRule().GetInfo("userpass", "t_kh_user", "username='sun'"));
                // Changing the password leaves the other columns as they were.
                Assert.Equal("sun@example.com", new BusinessRule().GetInfo("email", "t_kh_user", "username='sun'"));

                // Clearing the logged-in name shows that the two-argument overload does not depend
                // on it.
                PubShare.UserName = "";
                Assert.True(new UserService().UpdateUserPass("sun", "new2"));
                Assert.Equal(MD5.HashString("new2"), new BusinessRule().GetInfo("userpass", "t_kh_user", "username='sun'"));
                Assert.False(new UserService().UpdateUserPass("nobody", "x"));
            }, "user.config");
        }

        // ---- licence ----

        [Fact]
        public void LicenceIsRefusedLocallyAndByTheServer()
        {
            // Runs on the shipped files without KeepFiles, so these calls must not write licence
            // state.
            Assert.False(Author.CheckCode());
            Assert.False(Author.CheckCode("admin", "SA12345"));
            Assert.Equal("", Author.GetAuthorCode("admin"));
            Assert.False(Author.Analysis_AuthorCode("SA12345"));
            // A rejected code leaves the licence type as trial.
            Assert.Equal("试用", Author.satype);
            // Even the bare header code is refused.
            Assert.False(Author.Analysis_AuthorCode(Com.SAgent.AuthorCode.headCode));
            List<string> msgs = Ok(delegate { Assert.False(DefaultAuthor.EnableAuthor()); });
            Assert.Equal(new[] { "软件未授权或授权已过期，请联系软件供应商！" }, msgs);
        }

        // ---- soft setup ----

        [Fact]
        public void SoftSetupSaveReadDelete()
        {
            KeepFiles(delegate
            {
                string logo = Path.Combine(Path.GetTempPath(), "telmebex-logo.gif");
                File.WriteAllBytes(logo, new byte[] { 71, 73, 70, 56, 57, 97 });
                SoftSetupEntity e = new SoftSetupEntity();
                e.No = "1"; e.Title = "我的客户管理"; e.Logo = logo; e.Local = "D:";
                SoftSetupService s = new SoftSetupService();
                s.Save_SoftSetup(e);
                // The logo is copied to App/appimg{No}.gif, and the entity later reads back only
                // that file name.
                Assert.Equal(File.ReadAllBytes(logo), File.ReadAllBytes(Path.Combine(PubShare.AppPath, "App", "appimg1.gif")));
                XmlOperator x = new XmlOperator(Path.Combine(PubShare.AppPath, "SoftSetup.config"));
                // The title is stored as Base64 under Config/Base{No}/title.
                Assert.Equal(Base64.EncodeBase64("我的客户管理"), x.GetXmlNodeValue("Config/Base1/title"));

                SoftSetupEntity r = s.GetConfig_SoftSetup("1");
                Assert.Equal(new[] { "1", "我的客户管理", "appimg1.gif", "D:" }, new[] { r.No, r.Title, r.Logo, r.Local });

                s.DeleteConfig_SoftSetup("1");
                r = s.GetConfig_SoftSetup("1");
                // After a delete the fields read as "", not null. No is not compared.
                Assert.Equal(new[] { "", "", "" }, new[] { r.Title, r.Logo, r.Local });
                // KeepFiles restores only the named files, so the copied App folder is removed
                // here.
                Directory.Delete(Path.Combine(PubShare.AppPath, "App"), true);
            }, "SoftSetup.config");
        }

        [Fact]
        public void SoftSetupWithoutItsFileReadsNothingAndSavesNothing()
        {
            KeepFiles(delegate
            {
                // Without SoftSetup.config, save and delete do nothing and the file is not created
                // again. The missing logo does not throw here, so the file check comes before the
                // logo copy.
                File.Delete(Path.Combine(PubShare.AppPath, "SoftSetup.config"));
                SoftSetupEntity e = new SoftSetupEntity();
                e.No = "2"; e.Title = "t"; e.Logo = "/nonexistent.gif"; e.Local = "";
                new SoftSetupService().Save_SoftSetup(e);
                new SoftSetupService().DeleteConfig_SoftSetup("2");
                Assert.Null(new SoftSetupService().GetConfig_SoftSetup("2"));
                Assert.False(File.Exists(Path.Combine(PubShare.AppPath, "SoftSetup.config")));
            }, "SoftSetup.config");
        }

        [Fact]
        public void SoftSetupWithAMissingLogoThrowsAndKeepsTheConfig()
        {
            KeepFiles(delegate
            {
                SoftSetupEntity e = new SoftSetupEntity();
                e.No = "3"; e.Title = "t"; e.Logo = "/nonexistent.gif"; e.Local = "";
                // With the file present, the missing logo throws before the title is written.
                Assert.Throws<FileNotFoundException>(delegate { new SoftSetupService().Save_SoftSetup(e); });
                Assert.Equal("", new SoftSetupService().GetConfig_SoftSetup("3").Title);
            }, "SoftSetup.config");
        }

        // ---- wiping files (in a scratch copy of the program's folder) ----

        private static string ScratchCopy()
        {
            // Wipe tests work on copies in a temp folder. message.xml is written fresh because it
            // is not copied.
            string app = Path.GetDirectoryName(Application.ExecutablePath);
            string dir = Path.Combine(Path.GetTempPath(), "telmebex-wipe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "config.xml", "user.config", "sqltemp.xml", "copyright.xml", "KHData.dat" })
                File.Copy(Path.Combine(app, f), Path.Combine(dir, f));
            File.WriteAllText(Path.Combine(dir, "message.xml"), "<m/>");
            return dir;
        }

        private static void InScratch(Action<string> action)
        {
            string dir = ScratchCopy();
            // AppPath is put back in finally before the scratch folder is deleted.
            try { PubShare.AppPath = dir; action(dir); }
            finally { PubShare.AppPath = Path.GetDirectoryName(Application.ExecutablePath); Directory.Delete(dir, true); }
        }

        private static string[] Names(string dir)
        {
            // Ordinal order puts uppercase first: "KHData.dat" (K = 0x4B) sorts before
            // "config.xml" (c = 0x63).
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void WipeFileOverwritesEveryPassThenDeletes()
        {
            InScratch(delegate (string dir)
            {
                string file = Path.Combine(dir, "secret.txt"), link = Path.Combine(dir, "secret.link");
                byte[] data = Encoding.UTF8.GetBytes(new string('A', 10000));
                File.WriteAllBytes(file, data);
                // A hard link made with ln keeps the same data reachable after the name is
                // deleted. This needs an ln command on the path.
                Process.Start("ln", "\"" + file + "\" \"" + link + "\"").WaitForExit();
                FileRule.WipeFile(file, 3);
                Assert.False(File.Exists(file));
                byte[] left = File.ReadAllBytes(link);   // the same bytes on disk, seen through a hard link
                Assert.Equal(data.Length, left.Length);
                // The link still shows all 10000 bytes, but fewer than 200 of them remain 'A', so
                // the passes overwrote the data in place.
                Assert.True(left.Count(b => b == (byte)'A') < 200);
                // A missing file is ignored without throwing.
                FileRule.WipeFile(Path.Combine(dir, "missing.txt"), 3);
            });
        }

        [Fact]
        public void WipeLocalAndAllFilesRemoveTheListedFilesOnly()
        {
            InScratch(delegate (string dir)
            {
                WipeFile.WipeLocalFile();
                Assert.Equal(new[] { "KHData.dat", "config.xml", "copyright.xml" }, Names(dir));
                Directory.CreateDirectory(Path.Combine(dir, "Data"));
                File.WriteAllText(Path.Combine(dir, "Data", "KHData.dat"), "d");
                File.WriteAllText(Path.Combine(dir, "Data", "KHData.bak"), "b");
                File.WriteAllText(Path.Combine(dir, "sqltemp.xml"), "<s/>");
                // The full wipe also removes the recreated sqltemp.xml and empties the Data
                // folder, while keeping the same three files.
                WipeFile.WipeAllFile();
                Assert.Equal(new[] { "KHData.dat", "config.xml", "copyright.xml" }, Names(dir));
                Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Data")));
            });
        }

        [Fact]
        public void RemoveAllFilesSparesTheDataFileAndTheException()
        {
            InScratch(delegate (string dir)
            {
                // Only the data file and the named exception survive.
                WipeFile.RemoveAllFiles(dir, "config.xml");
                Assert.Equal(new[] { "KHData.dat", "config.xml" }, Names(dir));
                // A missing directory does not throw.
                WipeFile.RemoveAllFiles(Path.Combine(dir, "missing"), "x");
            });
        }

        [Fact]
        public void WriteToSSYServiceAppendsTheTrialExpiredText()
        {
            InScratch(delegate (string dir)
            {
                byte[] text = Encoding.UTF8.GetBytes("试用期已超过限制，请购买正式版!");
                // Called twice to show it appends. The file then holds exactly two copies of the
                // UTF-8 text, with no byte-order mark.
                WipeFile.WriteToSSYService();
                WipeFile.WriteToSSYService();
                Assert.Equal(text.Concat(text).ToArray(), File.ReadAllBytes(Path.Combine(dir, "Com.Server.dll")));
            });
        }

        // ---- help ----

        [Fact]
        public void HelpShowsTheTopicItIsGiven()
        {
            HelpService.GetHelpService("类目设置");
            // Single needs exactly one help form open, so the form is closed at the end. Otherwise
            // a second run would find two.
            FormHelp help = Application.OpenForms.OfType<FormHelp>().Single();
            Assert.Equal("帮助中心", help.Text);
            Assert.Equal("类目设置", help.Controls["lblTopic"].Text);
            help.Close();
        }

        // ---- settings helpers ----

        [Fact]
        public void JsonKeysAndQuotedAttributeValues()
        {
            // Keys are matched whole, so "name" does not hit "nickname".
            Assert.Equal("b", PubShare.GetJsonkey("{'nickname':'a','name':'b'}", "name"));
            // A colon inside a value is kept.
            Assert.Equal("09:30", PubShare.GetJsonkey("{'time':'09:30'}", "time"));
            // A key name that appears only inside a value is not found.
            Assert.Equal("", PubShare.GetJsonkey("{'a':'x,key'}", "key"));
            string f = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "quoted.xml");
            File.WriteAllText(f, "<Config><item name=\"O'Brien\">5</item></Config>");
            // The leading-slash path is resolved against the executable folder, and an apostrophe
            // in the attribute value still matches.
            try { Assert.Equal("5", new XmlRule("/quoted.xml").getXmlNodePropertiesValue("Config/item", "name", "O'Brien")); }
            finally { File.Delete(f); }
        }

        [Fact]
        public void SettingsHelpersReadAndWriteTheShippedFiles()
        {
            KeepFiles(delegate
            {
                Assert.Equal("", PubShare.GetSName());
                Assert.Equal("KHData.dat", PubShare.GetDataFileName());
                PubShare.SavePCCode("PC-0001");
                PubShare.SaveSAgent_AuthorCode("SA999");
                PubShare.SaveDataFileName("KH-Data2.dat");
                PubShare.SaveCopyRightXml("版权所有");
                Assert.Equal("PC-0001", PubShare.GetPCCode());
                Assert.Equal("SA999", PubShare.GetSAgent_AuthorCode());
                // The getter returns the name without the hyphen, while the raw config keeps
                // "KH-Data2.dat".
                Assert.Equal("KHData2.dat", PubShare.GetDataFileName());
                Assert.Equal("版权所有", PubShare.GetCopyright());
                Assert.Equal("", PubShare.GetMainProgress());
                Assert.Equal("KH-Data2.dat", PubShare.GetConfig("Config/DataFileName"));

                PubShare.SavePCCode("X");
                // A saved code of "X" reads back as "", so not every saved value is returned.
                Assert.Equal("", PubShare.GetPCCode());

                UserEntity u = new UserEntity();
                // SaveUserXml stores UserPass as given, so the caller passes it already
                // Base64-encoded.
                u.UserName = "qian"; u.UserPass = Base64.EncodeBase64("pw"); u.Tid = "0";
                PubShare.SaveUserXml(u);
                Assert.Equal(new[] { "qian", Base64.EncodeBase64("pw"), "0" },
                    new[] { PubShare.GetUserConfig("Config/user/username"), PubShare.GetUserConfig("Config/user/userpass"), PubShare.GetUserConfig("Config/user/forget") });
            }, "config.xml", "copyright.xml", "user.config");
        }
    }
}
