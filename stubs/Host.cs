// Stand-in for Word: the part that loads a VSTO add-in, lists its ribbon and clicks its buttons.
// Started as: Word.exe ADDIN.dll DOCUMENT.txt, then commands on standard input, one a line:
//   cell T R C [R2 C2]   select a cell, or a block of cells (1-based table, row, column)
//   at TEXT              put the insertion point just after the first TEXT
//   BUTTON-ID            click that ribbon button
//   quit                 end (so does the end of input)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Forms = System.Windows.Forms;

namespace Word
{
    public class Host : MarshalByRefObject
    {
        private readonly Dictionary<string, string> actions = new Dictionary<string, string>();
        private IRibbonExtensibility ribbon;

        /// <summary>Opens the document, given as text in the form that Document reads.</summary>
        public Host(string document)
        {
            Application = new Application(new Document(document));
        }

        public Application Application { get; }

        /// <summary>Loads the add-in in an application domain whose base is its folder, as Word does, and runs it there.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string addIn = Path.GetFullPath(args[0]);
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(addIn) + Path.DirectorySeparatorChar };
            AppDomain domain = AppDomain.CreateDomain("add-in", null, setup);
            var host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName, false, 0, null,
                new object[] { File.ReadAllText(args[1]) }, null, null);
            host.Run(addIn);
        }

        public void Run(string addIn)
        {
            Console.WriteLine(Load(addIn));
            Console.WriteLine(Application.ActiveDocument);
            for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            {
                Console.Write(Do(line));
                while (Forms.Application.OpenForms.Count > 0)
                    Forms.Application.Run(Forms.Application.OpenForms[0]);
                Console.WriteLine(Application.ActiveDocument);
            }
        }

        /// <summary>Starts the add-in and its ribbon; returns the buttons, a line each: id, label, icon size or "no icon".</summary>
        public string Load(string addIn)
        {
            Type type = Assembly.LoadFrom(addIn).GetTypes().First(t => t.IsSubclassOf(typeof(AddInBase)));
            ribbon = ((AddInBase)Activator.CreateInstance(type)).Start(Application);
            XElement ui = XElement.Parse(ribbon.GetCustomUI("Microsoft.Word.Document"));
            Call((string)ui.Attribute("onLoad"), new RibbonUI());
            var buttons = new StringBuilder();
            foreach (XElement button in ui.Descendants(ui.Name.Namespace + "button"))
            {
                var id = (string)button.Attribute("id");
                actions[id] = (string)button.Attribute("onAction");
                var icon = (Image)Call((string)button.Attribute("getImage"), new Control(id));
                buttons.AppendFormat("{0}\t{1}\t{2}\n", id, (string)button.Attribute("label"), icon == null ? "no icon" : icon.Width + "x" + icon.Height);
            }
            return buttons.ToString();
        }

        /// <summary>Clicks the button with this id.</summary>
        public void Click(string id)
        {
            Call(actions[id], new Control(id));
        }

        /// <summary>Carries out one command; returns what went wrong, in one line, or nothing.</summary>
        public string Do(string command)
        {
            string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length == 0)
                    return "";
                if (words[0] == "at")
                {
                    string text = command.Trim().Substring(2).Trim();
                    TextBlock block = Application.ActiveDocument.TextBlocks().FirstOrDefault(b => text.Length > 0 && b.Text.Contains(text));
                    if (block == null)
                        return "not found: " + text + "\n";
                    int end = block.Text.IndexOf(text, StringComparison.Ordinal) + text.Length;
                    Application.Selection.Set(block, end, end);
                }
                else if (words[0] == "cell" && (words.Length == 4 || words.Length == 6))
                {
                    int[] n = words.Skip(1).Select(int.Parse).ToArray();
                    Cell first = CellAt(n[0], n[1], n[2]), last = n.Length == 5 ? CellAt(n[0], n[3], n[4]) : first;
                    if (first == null || last == null)
                        return "no such cell: " + command + "\n";
                    Application.Selection.Set(first.Text, 0, first.Text.Text.Length, n.Length == 5 ? last : null);
                }
                else if (words.Length == 1 && actions.ContainsKey(words[0]))
                    Click(words[0]);
                else
                    return "not a command nor a button: " + command + "\n";
            }
            catch (Exception e)
            {
                return (e is TargetInvocationException ? e.InnerException : e).Message.Replace('\n', ' ') + "\n";
            }
            return "";
        }

        private Cell CellAt(int table, int row, int column)
        {
            return Application.ActiveDocument.Tables.ElementAtOrDefault(table - 1)?.Rows.ElementAtOrDefault(row - 1)?.ElementAtOrDefault(column - 1);
        }

        private object Call(string method, object argument)
        {
            return method == null ? null : ribbon.GetType().GetMethod(method).Invoke(ribbon, new[] { argument });
        }

        private class RibbonUI : IRibbonUI
        {
        }

        private class Control : IRibbonControl
        {
            public Control(string id)
            {
                Id = id;
            }

            public string Id { get; }
        }
    }
}
