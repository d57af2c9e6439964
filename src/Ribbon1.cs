/*
 * Adds Word ribbon commands that type short fixed strings or symbols, fill selected table cells,
 * insert a stored signature image or chosen pictures, and open a settings form. GetCustomUI hands
 * Word the ribbon markup embedded in the assembly, and Word then calls the public callbacks below
 * with the clicked control. Most callbacks forward a string to Static_Tools, which acts on Word's
 * current Selection. Sign and FillName read the image path and name that fmSetting stores through
 * operateConfigXML. Each callback that needs Word reassigns the static wdApp from
 * Globals.ThisAddIn before using it.
 */
using Microsoft.Office.Core;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;

namespace FillTRF_blog_C1
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Ribbon1 : Microsoft.Office.Core.IRibbonExtensibility
    {
        private Microsoft.Office.Core.IRibbonUI ribbon;
        public static Microsoft.Office.Interop.Word.Application wdApp;
        public Ribbon1()
        {
        }

        #region IRibbonExtensibility Members

        /// <summary>
        /// Ribbon XML binds its callbacks to public methods by name, so renaming any callback here
        /// needs the same change in the markup.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            // Returns null when no manifest resource matches this name, compared
            // case-insensitively.
            return GetResourceText("FillTRF_blog_C1.Ribbon1.xml");
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            // Word passes the ribbon object here once, after the custom UI has loaded.
            this.ribbon = ribbonUI;
        }
        public void FillP(Office.IRibbonControl control)
        {
            // FillCell writes into every selected table cell and moves down one line after each;
            // outside a table it falls back to typing at the cursor.
            Static_Tools.FillCell("P");
        }

        public void FillNA(Office.IRibbonControl control)
        {
            Static_Tools.FillCell("N/A");
        }//添加快捷功能：填表自动添加N/A

        public void FillHyphen(Office.IRibbonControl control)
        {
            Static_Tools.FillCell("----");
        }//添加快捷功能：填表自动添加“----”

        public void FillY(Office.IRibbonControl control)
        {
            Static_Tools.FillCell("Y");
        }//添加快捷功能：填表自动添加Y

        public void FillCl30(Office.IRibbonControl control)
        {
            Static_Tools.FillCell("For Clause 30");
        }//添加快捷功能：填表自动添加"For Clause 30"

        public void FillDate(Office.IRibbonControl control)
        {
            // The short date format comes from the current culture, so the same day is written
            // differently under different regional settings.
            Static_Tools.FillCell(DateTime.Now.ToShortDateString());
        }//添加快捷功能：填表自动添加当天日期

        public void InsertPlusDec(Office.IRibbonControl control)
        {
            // TypeText goes in at the selection, so a non-empty selection may be replaced,
            // depending on Word's typing options.
            Static_Tools.InsertContent("±");
        }//添加快捷功能：插入“±”

        public void InsertMiu(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("μ");
        }//添加快捷功能：插入μ

        public void InsertOC(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("°C");
        }//添加快捷功能：插入摄氏度°C

        public void InsertOM(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("Ω");
        }//添加快捷功能：插入欧姆标志Ω

        public void InsertGou(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("√");
        }//添加快捷功能：插入标准√勾

        public void InsertMultiPle(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("×");
        }//添加快捷功能：插入标准×乘号

        public void InsertParentheses(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("()");
            // After typing "()" the cursor sits after the closing bracket; moving one character
            // left puts it between the two brackets.
            Static_Tools.moveleft();
        }//添加快捷功能：插入英文小括号

        public void InsertColon(Office.IRibbonControl control)
        {
            Static_Tools.InsertContent("\"\"");
            // Same pattern as the brackets: two straight double quotes are typed, and the cursor
            // steps back to sit between them.
            Static_Tools.moveleft();
        }//添加快捷功能：插入英文引号

        public void setting(Office.IRibbonControl control)
        {
            fmSetting option = new fmSetting();
            // Show is non-modal, so each click opens another independent settings window.
            option.Show();
        }//添加快捷功能：弹出界面，打开设置菜单栏，一键添加缩写人员名字以及签名图片

        public void AddComment(Office.IRibbonControl control)
        {
            wdApp = Globals.ThisAddIn.Application;

            // After TypeText the selection collapses to an insertion point just after the typed
            // "?", and that collapsed range is where the comment is attached.
            Static_Tools.InsertContent("?");
            Microsoft.Office.Interop.Word.Comments comments = wdApp.Application.Selection.Comments;
            Microsoft.Office.Interop.Word.Range range = wdApp.Application.Selection.Range;
            // Comments.Add takes its text by ref as an object, so the string has to be boxed
            // first.
            object commentText = "?";
            comments.Add(range, ref commentText);

        }//添加快捷功能：添加？标志，并且在？标志处批注修改建议

        public void Sign(Office.IRibbonControl control)
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Document thisDocument = wdApp.ActiveDocument;

            string sSignImageAddress = operateConfigXML.getConfigXML("signImageAddress");
            // getConfigXML returns null when the config file or the node is missing, so an unset
            // path stops here before anything is inserted.
            if (string.IsNullOrEmpty(sSignImageAddress))
            {
                System.Windows.Forms.MessageBox.Show("Sorry, you haven't specified the location of your signature image, please do so in the setting!");
                return;
            }
            Microsoft.Office.Interop.Word.Selection oSel = null;
            oSel = wdApp.Application.Selection;
            // Switches Word to insert mode, and this setting stays changed for the user after the
            // call returns.
            wdApp.Application.Options.Overtype = false;
            Microsoft.Office.Interop.Word.InlineShapes inlineShapes = thisDocument.Application.Selection.InlineShapes;
            string signImageAddress = operateConfigXML.getConfigXML("signImageAddress");
            object missing = Type.Missing;
            // With the optional arguments missing, the picture is embedded rather than linked and
            // lands at the current selection.
            Microsoft.Office.Interop.Word.InlineShape oInlineShapePic = inlineShapes.AddPicture(signImageAddress, ref missing, ref missing, ref missing);
            oInlineShapePic.Select();
            // Converting to a floating shape lets it be placed over table text; with the aspect
            // ratio locked, setting the width to 100 points scales the height too, e.g. a 400×200
            // image becomes 100×50.
            Microsoft.Office.Interop.Word.Shape oShape = oInlineShapePic.ConvertToShape();
            oShape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
            oShape.Width = 100;
            oShape.PictureFormat.TransparentBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
            oShape.Fill.Visible = MsoTriState.msoFalse;
            // In a table cell, Word's position constants align the floating shape to the left and
            // top instead of a point offset.
            if (oSel.Information[Microsoft.Office.Interop.Word.WdInformation.wdWithInTable] == true)
            {
                oShape.Left = (float)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeLeft;
                oShape.Top = (float)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeTop;
            }
        }//添加快捷功能：在光标处添加提前设置好的签名图片，如果光标处于表格中，则在光标处最左边插入（主功能）

        public void InsertPics(Office.IRibbonControl control)
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Document thisDocument = wdApp.ActiveDocument;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Images (*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
            ofd.Title = "Select Image To Insert....";
            ofd.Multiselect = true;
            // Files are inserted one after another in the order FileNames returns them, each at
            // the cursor left by the previous iteration.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                foreach (string file in ofd.FileNames)
                {
                    Microsoft.Office.Interop.Word.InlineShapes inlineShapes = thisDocument.Application.Selection.InlineShapes;
                    object missingValue = Type.Missing;
                    Microsoft.Office.Interop.Word.InlineShape oInlineShapePic = inlineShapes.AddPicture(file, ref missingValue, ref missingValue, ref  missingValue);
                    oInlineShapePic.Select();
                    oInlineShapePic.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                    // The ratio is taken before resizing; e.g. a 600×400 image gives 0.667, and at
                    // a width of 340 its height becomes about 226.7.
                    float fPicProportion = oInlineShapePic.Height / oInlineShapePic.Width;

                    // Taller-than-wide pictures get 225 points of width; wide or square ones get
                    // 340.
                    if (oInlineShapePic.Width < oInlineShapePic.Height)
                    {
                        oInlineShapePic.Width = 225;
                    }
                    else
                    {
                        oInlineShapePic.Width = 340;
                    }

                    oInlineShapePic.Height = oInlineShapePic.Width * fPicProportion;

                    oInlineShapePic.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                    // The picture is still selected, so moving right collapses the selection to an
                    // insertion point just after it.
                    Static_Tools.moveRight();
                    Microsoft.Office.Interop.Word.Selection oSel = null;
                    oSel = wdApp.Application.Selection;
                    wdApp.Application.Options.Overtype = false;//开启插入模式，避免覆盖模式下空白段落被替换的情况

                    //insert spaces for several iterm of picture
                    if (oSel.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionIP)
                    {
                        oSel.TypeParagraph();
                        oSel.TypeParagraph();
                        oSel.TypeParagraph();
                    }
                }

        }//添加快捷功能：在光标处插入选中的图片，调整大小并居中

        public void FillName(Office.IRibbonControl control)
        {

            string username = operateConfigXML.getConfigXML("username");
            // An empty stored name is treated like a missing one and only shows the message.
            if (!string.IsNullOrEmpty(username))
            {
                Static_Tools.FillCell(username);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("抱歉，您还没有设置你的签名文字，请在setting完成设置！");
            }

        }//添加快捷功能：添加缩写人员名字

        public System.Drawing.Bitmap GetImage(Office.IRibbonControl control)
        {
            // Word asks for an icon per control id; ids not listed get null and so no custom
            // image, and each call builds a new Bitmap from the resource.
            switch (control.Id)
            {
                case "FillP":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.icons8_pass_50);
                case "FillNA":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.not_applicable);
                case "FillY":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.yes__1_);
                case "FillCl30":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.icons8_crystal_ball_96);
                case "InsertOC":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.celsius__1_);
                case "InsertParentheses":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.parentheses);
                case "InsertColon":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.colon);
                case "InsertPlusDec":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.jiajian);
                case "InsertMiu":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.miu);
                case "AddComment":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.message);
                case "FillName":
                    return new System.Drawing.Bitmap(global::FillTRF_blog_C1.Properties.Resources.name);
                default:
                    return null;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// 函数功能：根据资源名称读取文本
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        private static string GetResourceText(string resourceName)
        {

            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The first name match is read to the end; the using block disposes the reader
                    // and the stream when the text is returned.
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }//读取资源名称，也就是RibbonUI的xml代码

        #endregion
    }
}
