/*
 * Defines the settings of a saved search and the enums it uses. SearchModified sets how recently
 * items must have changed, and PopulationType sets where the searched elements come from. ISearch
 * bundles name and type filters, hierarchy and database scope, explicit volume bounds, the
 * modified filter, attribute filters, column headings and expressions, grid layout and a free
 * filter. Run returns the results as a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnovo.Pdms.Shared.Search
{
    public enum SearchModified
    {
        ThisSession,
        Hour,
        Day,
        Week,
        Month,
        Year
    }
    public enum PopulationType
    {
        /// <summary>
        /// Each Description attribute holds the display text for its population type.
        /// </summary>
        [Description("Current Element")]
        CurrentElement,
        [Description("Element")]
        UserElement,
        [Description("Current Collection")]
        CurrentCollection,
    }
    public interface ISearch
    {
        Hashtable Run();
        string Name { get; set; }
        string Description { get; set; }
        string ItemNameContains { get; set; }
        string ItemTypes { get; set; }
        string BeneathItem { get; set; }
        IList<string> BeneathItems { get; set; }
        string InDatabase { get; set; }
        string ElementPopulation { get; set; }
        PopulationType ElementPopulationType { get; set;}
        bool InVolume { get; set; }
        string VolumeOfItem { get; set; }
        bool InVolumeOfItem { get; set; }
        ArrayList InExplicitVolumeLowerLimit { get; set; }
        ArrayList InExplicitVolumeUpperLimit { get; set; }
        bool CompletelyWithin { get; set; }
        bool UseModified { get; set; }
        SearchModified Modified { get; set; }
        bool ShowModifiedColumn { get; set; }
        ArrayList AttributeFilters { get; set; }
        Hashtable ColumnHeadings { get; set; }
        Hashtable ColumnExpressions { get; set; }
        object GridLayoutFile { get; set; }
        string FreeFilter { get; set; }
        bool ShowAdvancedOptions { get; set; }
    }
}
