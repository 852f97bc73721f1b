/*
 * Declares typed access to one attribute of one element. String, boolean, element and element-list
 * values can be written, while the integer and double values, single and array, are read-only.
 */
namespace Dravarix.PmlStd.Attributes
{
    using System.Collections.Generic;

    using Dravarix.PmlStd.Elements;

    public interface IBoundAttribute
    {
        string StringValue { get; set; }
        bool BooleanValue { get; set; }
        int IntegerValue { get; }
        int[] IntegerArrayValue { get; }
        double DoubleValue { get; }
        double[] DoubleArrayValue { get; }
        IElement ElementValue { get; set; }
        IEnumerable<IElement> ElementArrayValue { get; set; }
        bool HasDefaultValue();
    }
}
