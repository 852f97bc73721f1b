/*
 * A contract that exposes an application's identity, version, legal texts and an optional extra
 * information form, together with a help alias.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

namespace Melnovo.ApplicationFramework.Presentation
{
	public interface IApplicationInfo
	{
        string ProductFamilyName { get; }
        string ProductName { get; }
        string ModuleName { get; }
		string Name { get; }
        string ShortName { get; }
        string Version { get; }
        string License { get; }
        string Copyright { get; }
        string AttributionNotice { get; }
        Form AdditionalInfoDialog { get; }
        /// <summary>
        /// HelpAlias is the only member with a setter; every other member here is read-only.
        /// </summary>
        string HelpAlias { get; set; }
	}
}
