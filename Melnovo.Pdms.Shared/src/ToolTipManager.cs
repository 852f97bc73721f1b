using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Melnovo.Pdms.Shared
{
    /// <summary>
    /// Keeps the element tooltip rules and whether tooltips are shown. The rules live in an XML
    /// rule file: a Rule element per rule, holding its Line elements, each with a Value and an
    /// Enabled attribute.
    /// </summary>
    public static class ToolTipManager
    {
        private static ObservableCollection<object> toolTipRules;

        /// <summary>
        /// Whether element tooltips are shown.
        /// </summary>
        public static bool ToolTipsEnabled { get; set; } = true;

        /// <summary>
        /// The rule file; by default ToolTipRules.xml in the user's application data folder.
        /// </summary>
        public static string ToolTipRuleFilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melnovo", "ToolTipRules.xml");

        /// <summary>
        /// Whether the rule file can be written: it opens for writing, or its folder can be made.
        /// </summary>
        public static bool ToolTipRuleFilePathWritable
        {
            get
            {
                try
                {
                    if (File.Exists(ToolTipRuleFilePath))
                    {
                        using (File.Open(ToolTipRuleFilePath, FileMode.Open, FileAccess.Write))
                        {
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ToolTipRuleFilePath)));
                    }
                    return true;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The ToolTipRules, read from the rule file when first asked for.
        /// </summary>
        public static ObservableCollection<object> ToolTipRules
        {
            get
            {
                if (toolTipRules == null)
                {
                    LoadRules();
                }
                return toolTipRules;
            }
        }

        /// <summary>
        /// Reads the rules from the rule file into a new ToolTipRules, dropping unsaved changes. No
        /// file gives no rules.
        /// </summary>
        public static void LoadRules()
        {
            var rules = new ObservableCollection<object>();
            if (File.Exists(ToolTipRuleFilePath))
            {
                foreach (XElement ruleElement in XDocument.Load(ToolTipRuleFilePath).Root.Elements("Rule"))
                {
                    var rule = new ToolTipRule { Value = (string)ruleElement.Attribute("Value"), Enabled = (bool)ruleElement.Attribute("Enabled") };
                    foreach (XElement lineElement in ruleElement.Elements("Line"))
                    {
                        rule.ToolTipLines.Add(new ToolTipLine { Value = (string)lineElement.Attribute("Value"), Enabled = (bool)lineElement.Attribute("Enabled") });
                    }
                    rules.Add(rule);
                }
            }
            toolTipRules = rules;
        }

        /// <summary>
        /// Writes the ToolTipRules to the rule file.
        /// </summary>
        public static void SaveRules()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ToolTipRuleFilePath)));
            new XDocument(new XElement("ToolTipRules", ToolTipRules.Cast<ToolTipRule>().Select(rule => new XElement("Rule",
                new XAttribute("Value", rule.Value), new XAttribute("Enabled", rule.Enabled),
                rule.ToolTipLines.Cast<ToolTipLine>().Select(line => new XElement("Line", new XAttribute("Value", line.Value), new XAttribute("Enabled", line.Enabled)))))))
                .Save(ToolTipRuleFilePath);
        }
    }
}
