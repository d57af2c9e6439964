/*
 * Lets the user save a display name and a signature image path, which operateConfigXML writes for
 * the ribbon commands to read. Saving warns about an empty field, skips writing it and closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace FillTRF_blog_C1
{
    public partial class fmSetting : Form
    {
        public fmSetting()
        {
            InitializeComponent();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (txtSignName.Text.Trim().Length == 0)
            {
                // Pressing OK goes on with the save, but an empty name is never written, so any
                // name stored earlier is kept.
                DialogResult result = MessageBox.Show("你确定不输入一个名字？输入名字后，我们将按照你输入的名字帮您在光标所在的位置插入该名字。"
                    , "Alert"
                    , MessageBoxButtons.OKCancel
                    , MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (txtSignImageAddress.Text.Trim().Length == 0)
            {
                DialogResult result = MessageBox.Show("你确定不加载一个图片地址？输入图片地址后，我们将根据该地址对应的图片自动加载图片到光标所在的位置。"
                    , "Alert"
                    , MessageBoxButtons.OKCancel
                    , MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (txtSignName.Text.Trim().Length != 0)
            {
                operateConfigXML.setConfigXML("username", txtSignName.Text.Trim());
            }
            if (txtSignImageAddress.Text.Trim().Length != 0)
            {
                operateConfigXML.setConfigXML("signImageAddress", txtSignImageAddress.Text.Trim());
            }

            MessageBox.Show("Setup successful!");
            // Only fields with text are written; with both fields empty and both warnings
            // confirmed, nothing changes but the success message still shows.
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Images (*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
            ofd.Title = "Please select a signature image";
            // Multiple files can be chosen, but each one overwrites the text box, so only the last
            // file in FileNames stays.
            ofd.Multiselect = true;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                foreach (string file in ofd.FileNames)
                {
                    if (file != null)
                    {
                        txtSignImageAddress.Text = file;
                    }
                }
        }
    }
}
