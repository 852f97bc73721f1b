/*
 * Gives access to one abstract draw list manager through the static Instance field and carries a
 * static Changed event, whose add and remove accessors lock on the type.
 */
namespace Melnovo.Pdms.Graphics
{
	public abstract class DrawListManager
	{
		public static DrawListManager Instance;
		
		public abstract DrawList CurrentDrawList { get; }

		public abstract DrawList getDrawList(int sglId);
		
		public abstract DrawList getViewDrawList(int viewId);

		public abstract void BeginUpdate();

		public abstract void EndUpdate();

		private static DrawListEventHandler changedHandler;

		public static event DrawListEventHandler Changed 
		{
			add 
			{
				lock (typeof(DrawListManager)) 
				{
					changedHandler += value;
				}
			}

			remove 
			{
				lock (typeof(DrawListManager)) 
				{
					changedHandler -= value;
				}
			}
		}

		public static void FireChangedEvent(DrawListEventArgs e) 
		{
			// Handlers are called with a null sender, and nothing is raised while no handler is
			// subscribed.
			if(changedHandler != null) 
			{
				changedHandler(null, e);
			}
		}
	}
}
