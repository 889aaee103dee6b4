using System;
using System.Windows.Forms;

namespace Com.TELMEBEX.Forms.Help
{
    /// <summary>
    /// 帮助：显示 topic 指定的帮助主题
    /// </summary>
    public class FormHelp : Form
    {
        /// <summary> 要显示的帮助主题（由 HelpService.GetHelpService 设置） </summary>
        public static string topic = "";

        private Label lblTopic;

        public FormHelp()
        {
            this.lblTopic = new Label();
            this.lblTopic.Dock = DockStyle.Fill;
            this.lblTopic.Name = "lblTopic";
            this.lblTopic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.lblTopic);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHelp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "帮助中心";
            this.Load += new EventHandler(this.FormHelpLoad);
        }

        void FormHelpLoad(object sender, EventArgs e)
        {
            // The topic is read at Load rather than in the constructor, so a topic set after the
            // form is created but before it is shown still appears.
            this.lblTopic.Text = topic;
        }
    }
}
