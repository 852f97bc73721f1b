/*
 * A contract for one UI customization set: its name, file, version and writability, along with
 * untyped ArrayLists of tools, bars, panes, menus, ribbon tabs and groups, which are read and
 * replaced as whole lists.
 */
using System;
using System.Collections;

namespace Melnovo.ApplicationFramework.Presentation
{
    public interface IUICustomization
    {
        string Name { get; set; }
        string Filename { get; set; }
        bool IsWritable { get; set; }
        string Version { get; set; }
        /// <summary>
        /// Every list member is an ArrayList with a setter, so a caller can swap the entire list
        /// rather than only edit its items.
        /// </summary>
        ArrayList Tools { get; set; }
        ArrayList InstanceTools { get; set; }
        ArrayList Menubar { get; set; }
        ArrayList CommandBars { get; set; }
        ArrayList TaskPanes { get; set; }
        ArrayList ContextMenus { get; set; }
        ArrayList AreaLeftTools { get; set; }
        ArrayList AreaRightTools { get; set; }
        ArrayList FooterTools { get; set; }
        ArrayList NavigationMenuTools { get; set; }
        ArrayList QATTools { get; set; }
        ArrayList ContextualTabGroups { get; set; }
        ArrayList TabToolbarTools { get; set; }
        ArrayList Tabs { get; set; }
        ArrayList MiniToolbarTools { get; set; }
        string Namespace { get; set; }
        string BackstageCaption { get; set; }
        /// <summary>
        /// This is the only method; it returns an untyped ArrayList selected by a string key.
        /// </summary>
        ArrayList GetRibbonToolCollection(string key);

    }
}
