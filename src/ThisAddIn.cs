namespace FillTRF_blog_C1
{
    /// <summary>
    /// The class Word starts: it keeps Word's Application for the ribbon callbacks and hands Word the ribbon.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.Word.Application Application;

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon1();
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn;
    }
}
