/*
 * Contract for list items that expose an editable string value and an enabled flag.
 */
using System.Windows.Forms;

namespace Melnovo.Pdms.Shared
{
    public interface IListItemValue
    {
        string Value { get; set; }
        bool Enabled { get; set; }
    }
}
