/*
 * A contract for a tool that carries a checked state.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public interface ICheckedTool
	{
		bool Checked { get; set; }
		/// <summary>
		/// This member is write-only, so the state is read through Checked.
		/// </summary>
		bool CommandChecked { set; }
	}
}
