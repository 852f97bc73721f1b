using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// A contract for a zoom control: its range, step sizes, current value and a change event.
	/// </summary>
	public interface IZoom
	{
		int ZoomLargeChange { get; set; }
		
		int ZoomSmallChange { get; set; }
		
		int ZoomMinValue { get; set; }
		
		int ZoomMaxValue { get; set; }
		
        /// <summary>
        /// The midpoint is nullable, so it may be unset, while every other bound is a plain int.
        /// </summary>
        Nullable<int> ZoomMidpointValue { get; set; }
		
		int ZoomValue { get; set; }
		
		event EventHandler ZoomValueChanged;
	}
}
