// Stand-in for Word: the Office ribbon types (Microsoft.Office.Core) and VSTO's add-in base
// (Microsoft.Office.Tools), with only the members that the add-in uses.
using System;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>The class an add-in's ThisAddIn derives from; Word hands it the host and asks it for the ribbon.</summary>
    public class AddInBase
    {
        private object host;

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)host;
        }

        protected virtual void Initialize()
        {
        }

        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        internal Microsoft.Office.Core.IRibbonExtensibility Start(object application)
        {
            host = application;
            Initialize();
            return CreateRibbonExtensibilityObject();
        }
    }
}
