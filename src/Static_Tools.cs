/*
 * Gives the ribbon callbacks shared helpers that act on Word's current Selection. Every helper
 * first reassigns the static wdApp from Globals.ThisAddIn, then moves, types into or searches from
 * the selection. FillCell writes one string into each selected table cell and uses InsertContent
 * as its fallback. The move helpers shift the cursor one character or one line without extending
 * the selection. HyperLink_TRF runs a case-sensitive search and leaves the match selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace FillTRF_blog_C1
{
    //定义全局工具函数集
    static public class Static_Tools
    {
        /// <summary>
        /// Overwritten by every helper call with the Word application that the add-in was started in.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Application wdApp;

        /// <summary>
        /// 函数功能：将光标选中的区域循环填写s
        /// </summary>
        /// <param name="s"></param>
        public static void FillCell(String s)
        {
            wdApp = Globals.ThisAddIn.Application;
            try
            {
                
                Microsoft.Office.Interop.Word.Cells cells = wdApp.Selection.Cells;
                // The cell collection is taken before the loop, so selecting each cell in turn
                // does not change which cells get visited.
                foreach (Microsoft.Office.Interop.Word.Cell Current_Cell in cells)
                    {
                        // Setting Range.Text replaces the whole cell content, so any existing text
                        // is lost.
                        Current_Cell.Range.Text = s;
                        Current_Cell.Select();

                    Microsoft.Office.Interop.Word.Selection wSelection = wdApp.Selection;
                    object unit ;
                    unit = Microsoft.Office.Interop.Word.WdUnits.wdLine;
                    object count;
                    count = 1;
                    object extend;
                    extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
                    // After the last cell this leaves the cursor one line below it.
                    wSelection.MoveDown(ref unit, ref count, ref extend);
                    }
                
                
            }
            catch (Exception)
            {
                // Any exception while reading or writing the cells ends up here and types s at the
                // cursor instead; cells filled before the failure keep their new text.
                Static_Tools.InsertContent(s);
            }


        }

        /// <summary>
        /// 函数功能：在光标处插入字符串
        /// </summary>
        /// <param name="s"></param>
        public static void InsertContent(String s)
        {
            wdApp = Globals.ThisAddIn.Application;

            Microsoft.Office.Interop.Word.Selection oSel = null;
            oSel = wdApp.Application.Selection;
            oSel.TypeText(s);
        }


        /// <summary>
        /// 函数功能：光标向左移动一个单位
        /// </summary>
        public static void moveleft()
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Selection wSelection = wdApp.Selection;
            object unit;
            unit = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
            object count;
            count = 1;
            object extend;
            // wdMove collapses and moves the selection instead of extending it; the other move
            // helpers below follow the same pattern.
            extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
            wSelection.MoveLeft(ref unit, ref count, ref extend);
        }

        /// <summary>
        /// 函数功能：光标向右移动一个单位
        /// </summary>
        public static void moveRight()
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Selection wSelection = wdApp.Selection;
            object unit;
            unit = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
            object count;
            count = 1;
            object extend;
            extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
            wSelection.MoveRight(ref unit, ref count, ref extend);
        }

        /// <summary>
        /// 函数功能：光标向下移动一个单位
        /// </summary>
        public static void moveDown()
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Selection wSelection = wdApp.Selection;
            object unit;
            unit = Microsoft.Office.Interop.Word.WdUnits.wdLine;
            object count;
            count = 1;
            object extend;
            extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
            wSelection.MoveDown(ref unit, ref count, ref extend);
        }

        /// <summary>
        /// 函数功能：光标向上移动一个单位
        /// </summary>
        public static void moveUp()
        {
            wdApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Selection wSelection = wdApp.Selection;
            object unit;
            unit = Microsoft.Office.Interop.Word.WdUnits.wdLine;
            object count;
            count = 1;
            object extend;
            extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
            wSelection.MoveUp(ref unit, ref count, ref extend);
        }

        /// <summary>
        /// 函数功能：在文档中查找指定文本（区分大小写），找到则选中
        /// </summary>
        /// <param name="findText"></param>
        public static void HyperLink_TRF(Object findText)
        {

            wdApp = Globals.ThisAddIn.Application;
            object forward = true;
            // wdFindContinue wraps the search around to the start of the document once it reaches
            // the end.
            object continueSearch = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
            wdApp.Selection.Find.ClearFormatting();
            object matchCase = true;
            object missingValue = Type.Missing;
            // Arguments are positional: text, match case, then whole word, wildcards, sounds-like
            // and word forms left at defaults, then forward, wrap, and the remaining format and
            // replace options missing.
            bool Found = wdApp.Selection.Find.Execute(ref findText, ref matchCase,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                ref forward, ref continueSearch,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                ref missingValue, ref missingValue, ref missingValue);
            if (Found)
            {
                // A successful Find has already moved the selection onto the match; this selects
                // that same range again.
                wdApp.Selection.Range.Select();
            }
        }

    }
}
